// A stand-in for the Unity engine's scripting API, not the engine: only what src/ calls, so that the
// scripts build and run outside Unity (see example/ for the host that plays the engine's part).
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
	}

	public struct Vector2 {
		public float x, y;
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();

		/// <summary>
		/// A whole number from min up to max, max excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}

	/// <summary>
	/// Held in memory while the program runs.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
		public bool enabled = true;
	}

	public class Button {
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// The scene asked for in this frame; the host loads it after the frame, as the engine does.
		/// </summary>
		public static string sceneToLoad;

		public static void LoadScene (string sceneName) {
			sceneToLoad = sceneName;
		}
	}
}
