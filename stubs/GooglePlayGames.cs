// Stand-in for the Google Play Games cloud save (a service, not rebuilt): slot N is served from the
// file "slotN" in the folder that PLAYGAMES_SAVES names (default "storage/cloud").
using System;
using System.IO;

namespace GooglePlayGames.BasicApi {

	public interface OnStateLoadedListener {
		void OnStateLoaded(bool success, int slot, byte[] data);

		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {
	internal class Placeholder { }
}

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		/// <summary>Hands the slot's bytes to the listener, or reports a failure when there is none.</summary>
		public void LoadState(int slot, BasicApi.OnStateLoadedListener listener) {
			string folder = Environment.GetEnvironmentVariable("PLAYGAMES_SAVES") ?? Path.Combine("storage", "cloud");
			string file = Path.Combine(folder, "slot" + slot);
			if (File.Exists(file)) {
				listener.OnStateLoaded(true, slot, File.ReadAllBytes(file));
			} else {
				listener.OnStateLoaded(false, slot, null);
			}
		}
	}
}
