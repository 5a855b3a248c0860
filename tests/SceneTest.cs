using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in is global: each test runs alone, on a cleared scene with its own storage,
/// PlayerPrefs and cloud-save files, and reads what the scripts printed.
/// </summary>
public abstract class SceneTest : IDisposable {
	protected readonly string storage = Path.Combine(Path.GetTempPath(), "dragon-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest() {
		Directory.CreateDirectory(Path.Combine(storage, "cloud"));
		Environment.SetEnvironmentVariable("UNITY_STORAGE", storage);
		Environment.SetEnvironmentVariable("UNITY_PREFS", Path.Combine(storage, "prefs.txt"));
		Environment.SetEnvironmentVariable("PLAYGAMES_SAVES", Path.Combine(storage, "cloud"));
		Engine.Clear();
		Console.SetOut(output);
	}

	protected string printed { get { return output.ToString(); } }

	protected static string language { get { return Application.systemLanguage.ToString(); } }

	protected static T on<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(storage, true);
	}
}
