using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs and SceneManager are static, so no two tests run at once.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Wires src's classes as a scene does, and calls them as the engine does.
/// </summary>
static class Scene {
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// Every public Text field gets a Text, the ActN events hidden; then Start is called.
	/// </summary>
	public static T Load<T> () where T : MonoBehaviour, new () {
		T behaviour = new T ();
		foreach (FieldInfo field in typeof (T).GetFields ())
			if (field.FieldType == typeof (Text))
				field.SetValue (behaviour, new Text { enabled = !field.Name.StartsWith ("Act") });
		typeof (T).GetMethod ("Start", Members).Invoke (behaviour, null);
		return behaviour;
	}

	public static object Get (object behaviour, string field) {
		return behaviour.GetType ().GetField (field, Members).GetValue (behaviour);
	}

	public static void Set (object behaviour, string field, object value) {
		behaviour.GetType ().GetField (field, Members).SetValue (behaviour, value);
	}

	public static Text Text (object behaviour, string field) {
		return (Text) Get (behaviour, field);
	}

	public static string[] Hud (object behaviour) {
		return new[] { Text (behaviour, "powerText").text, Text (behaviour, "wealthText").text, Text (behaviour, "diplomacyText").text, Text (behaviour, "happinessText").text };
	}

	public static void SavePrefs (int power, int money, int diplomacy, int happiness) {
		PlayerPrefs.SetInt ("Power", power);
		PlayerPrefs.SetInt ("Money", money);
		PlayerPrefs.SetInt ("Diplomacy", diplomacy);
		PlayerPrefs.SetInt ("Happiness", happiness);
	}

	/// <summary>
	/// Forgets every saved key, as on a first run.
	/// </summary>
	public static void ClearPrefs () {
		((Dictionary<string, int>) typeof (PlayerPrefs).GetField ("values", BindingFlags.Static | BindingFlags.NonPublic).GetValue (null)).Clear ();
	}
}
