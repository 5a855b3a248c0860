/*
 * Reads standard input until it ends, splitting each line into a command word and numbers and
 * passing them to the matching Scenes call. Scenes.start must accept the one argument first, or
 * usage goes to standard error with exit code 2.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts a scene and turns each line of standard input into a frame of the player's input.
/// </summary>
public static class Program {

	public static int Main(string[] args) {
		if (args.Length != 1 || !Scenes.start(args[0])) {
			Console.Error.WriteLine("usage: dotnet run --project example -- ar|regular|ground|load");
			return 2;
		}
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A number that fails to parse becomes 0, so "click 10 x" clicks at (10, 0).
			float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0).ToArray();
			switch (words.FirstOrDefault()) {
			case "wait":
				Scenes.wait(n[0]);
				break;
			case "click":
				Scenes.click(n[0], n[1]);
				break;
			case "drag":
				Scenes.drag(n[0], n[1]);
				break;
			case "touch":
				// Numbers pair into points and an odd last one is dropped: "touch 1 2 3" gives one
				// point (1, 2).
				Scenes.touch(Enumerable.Range(0, n.Length / 2).Select(i => new Vector2(n[2 * i], n[2 * i + 1])).ToArray());
				break;
			case "marker":
				Scenes.marker(words[1] == "on");
				break;
			case "gaze":
				Scenes.gaze();
				break;
			case "show":
				Scenes.show();
				break;
			// A blank line has no first word and is skipped.
			case null:
				break;
			default:
				Console.Error.WriteLine("unknown: " + line + " (wait S, click X Y, drag DX DY, touch X Y [X2 Y2], marker on|off, gaze, show)");
				break;
			}
		}
		return 0;
	}
}
