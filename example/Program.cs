// Plays the Unity engine's part for the scripts in src/, and no more: builds each scene from src's
// classes (the scenes and art are not part of the source), calls Start and Update, loads the scene
// asked for, and turns typed commands into clicks and swipes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]> {
		{ "Menu", new[] { typeof (Play) } },
		{ "Game", new[] { typeof (GameMaster), typeof (AcceptButton), typeof (DeniedButton), typeof (Swipe), typeof (Play) } },
		{ "GameOver", new[] { typeof (Play) } },
		{ "Statistics", new[] { typeof (Statistics), typeof (Play) } },
		{ "Arydon", new[] { typeof (ArydonDiplomacy), typeof (Play) } },
	};

	static string sceneName;
	static List<MonoBehaviour> objects;
	static List<(string name, Text text)> texts;

	static void Main () {
		Load ("Menu");
		Frames ();
		while (true) {
			Console.WriteLine ("[" + sceneName + "]");
			foreach (var (name, text) in texts.Where (t => t.text.enabled))
				Console.WriteLine ("  " + name + ": " + text.text);
			string[] words = (Console.ReadLine () ?? "quit").Trim ().Split (' ', 2);
			if (words [0] == "quit")
				return;
			if (words [0] == "accept")
				Find<AcceptButton> ()?.ButtonClick ();
			else if (words [0] == "deny")
				Find<DeniedButton> ()?.ButtonClick ();
			else if (words [0] == "left")
				Find<Swipe> ()?.SwipedLeft ();
			else if (words [0] == "right")
				Find<Swipe> ()?.SwipedRight ();
			else if (words [0] == "go" && words.Length == 2)
				Find<Play> ()?.NewGameBtn (words [1]);
			else
				Console.WriteLine ("Commands: accept, deny, left, right, go SCENE, quit.");
			Frames ();
		}
	}

	/// <summary>
	/// Calls Start or Update where the object has one, as the engine does.
	/// </summary>
	static void Call (MonoBehaviour behaviour, string method) {
		behaviour.GetType ().GetMethod (method, Members)?.Invoke (behaviour, null);
	}

	static T Find<T> () where T : MonoBehaviour {
		return objects.OfType<T> ().FirstOrDefault ();
	}

	/// <summary>
	/// Builds the scene as its scene file would, and calls Start on each object; false for a name it doesn't know.
	/// </summary>
	static bool Load (string name) {
		if (!Scenes.ContainsKey (name)) {
			Console.WriteLine ("No scene named " + name + ".");
			return false;
		}
		sceneName = name;
		objects = Scenes [name].Select (type => (MonoBehaviour) Activator.CreateInstance (type)).ToList ();
		texts = new List<(string, Text)> ();
		foreach (MonoBehaviour behaviour in objects) {
			foreach (FieldInfo field in behaviour.GetType ().GetFields ()) {
				if (field.FieldType == typeof (Text)) {
					Text text = new Text { text = field.Name, enabled = !field.Name.StartsWith ("Act") };
					field.SetValue (behaviour, text);
					texts.Add ((field.Name, text));
				} else if (typeof (MonoBehaviour).IsAssignableFrom (field.FieldType)) {
					field.SetValue (behaviour, objects.FirstOrDefault (field.FieldType.IsInstanceOfType));
				}
			}
		}
		foreach (MonoBehaviour behaviour in objects)
			Call (behaviour, "Start");
		return true;
	}

	/// <summary>
	/// Runs frames until an event is shown or a scene is asked for (one frame where there is no GameMaster),
	/// loading the scene asked for after its frame.
	/// </summary>
	static void Frames () {
		for (int frame = 0; frame < 300; frame++) {
			foreach (MonoBehaviour behaviour in objects)
				Call (behaviour, "Update");
			string asked = SceneManager.sceneToLoad;
			SceneManager.sceneToLoad = null;
			if (asked != null) {
				if (!Load (asked))
					return;
			} else if (Find<GameMaster> () == null || texts.Any (t => t.name.StartsWith ("Act") && t.text.enabled)) {
				return;
			}
		}
	}
}
