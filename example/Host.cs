// The example host: does Unity's part for the game and no more. It registers the scene and
// Resources tables (Scenes.cs), boots the first scene, runs the stand-in's frame loop and turns
// input lines into touches, keys and dialog answers, printing what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZendaTra;

namespace Example
{
	public static class Host
	{
		public const string FirstScene = "boot";
		public const string Help =
			"commands: click PATH | drag PATH DX DY [DX DY ...] | key NAME | answer yes|no | wait SECONDS | scenes | texts | quit\n" +
			"  PATH is an object's path in the top scene or the kept objects, e.g. Canvas/Button";
		static bool sRegistered;

		/// <summary>Starts a fresh game: the stand-in forgets every object and scene, PlayerPrefs
		/// start from the store under dataPath (a new empty one when fresh), the first scene loads.</summary>
		public static void Boot(string dataPath = null, bool fresh = false)
		{
			if (!sRegistered)
			{
				sRegistered = true;
				Example.Scenes.Register();
				SceneManager.sceneLoaded += (s, mode) => Console.WriteLine("[scene] loaded " + s.name + (mode == LoadSceneMode.Additive ? " (pushed)" : ""));
				SceneManager.sceneUnloaded += s => Console.WriteLine("[scene] unloaded " + s.name);
			}
			Engine.Reset();
			Alert.Open.Clear();
			if (dataPath != null) Application.persistentDataPath = dataPath;
			if (fresh) PlayerPrefs.DeleteAll();
			PlayerPrefs.Reload();
			SceneManager.LoadScene(FirstScene);
			Engine.Step();
		}

		/// <summary>Runs one input line; false when the host should stop.</summary>
		public static bool Execute(string line)
		{
			string[] p = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) return true;
			try
			{
				switch (p[0].ToLowerInvariant())
				{
					case "click": Pointer.Click(Need(p, p.Length - 1)); break;
					case "drag": Drag(p); break;
					case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); break;
					case "answer":
						if (!Alert.Answer(p.Length > 1 && (p[1] == "yes" || p[1] == "y" || p[1] == "ok"))) Console.WriteLine("no dialog is open");
						Engine.Step();
						break;
					case "wait": Engine.Run(Num(p, 1)); break;
					case "scenes": Console.Write(SceneList()); break;
					case "texts": Console.Write(Texts()); break;
					case "quit": return false;
					default: Console.WriteLine(Help); break;
				}
			}
			catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("? " + e.Message);
			}
			return true;
		}

		public static void Key(KeyCode key)
		{
			Input.PressKey(key);
			Engine.Step();
			Engine.Step();
		}

		/// <summary>drag PATH DX DY [DX DY ...]: the numbers at the end, in pairs, are the points the finger passes through.</summary>
		static void Drag(string[] p)
		{
			int first = p.Length;
			while (first > 2 && float.TryParse(p[first - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) first--;
			first += (p.Length - first) % 2;
			if (first == p.Length) throw new FormatException("drag takes PATH DX DY [DX DY ...]");
			var points = new Vector2[(p.Length - first) / 2];
			for (int i = 0; i < points.Length; i++) points[i] = new Vector2(Num(p, first + 2 * i), Num(p, first + 2 * i + 1));
			Pointer.Drag(Need(p, first - 1), points);
		}

		static float Num(string[] p, int i) { return float.Parse(p[i], CultureInfo.InvariantCulture); }
		/// <summary>The object at the path of the given number of words after the command; a touch reaches only the top scene and the kept objects.</summary>
		static GameObject Need(string[] p, int words)
		{
			string path = string.Join(" ", p.Skip(1).Take(words));
			GameObject go = Find(path);
			if (go == null) throw new ArgumentException("no active object at " + path);
			Scene top = SceneManager.GetSceneAt(SceneManager.sceneCount - 1);
			if (go.scene != top && go.scene.name != "DontDestroyOnLoad") throw new ArgumentException(path + " lies in " + go.scene.name + ", covered by " + top.name);
			return go;
		}

		/// <summary>The active object at a path, searching the loaded scenes from the top one down, then the kept objects.</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			foreach (Scene s in LoadedTopFirst())
				foreach (GameObject root in s.GetRootGameObjects())
				{
					if (root.name != parts[0] || !root.activeInHierarchy) continue;
					Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}

		static IEnumerable<Scene> LoadedTopFirst()
		{
			for (int i = SceneManager.sceneCount - 1; i >= 0; i--) yield return SceneManager.GetSceneAt(i);
			GameObject kept = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.scene.name == "DontDestroyOnLoad");
			if (kept != null) yield return kept.scene;
		}

		public static string SceneList()
		{
			var sb = new StringBuilder("scenes:");
			for (int i = 0; i < SceneManager.sceneCount; i++) sb.Append(' ').Append(SceneManager.GetSceneAt(i).name);
			// what can be dragged in the top scene (the tray's pieces, page views)
			sb.Append("\ndraggable:");
			foreach (GameObject root in SceneManager.GetSceneAt(SceneManager.sceneCount - 1).GetRootGameObjects())
				foreach (IDragHandler h in root.GetComponentsInChildren<IDragHandler>())
					if (((Component)h).gameObject.activeInHierarchy) sb.Append(' ').Append(PathOf(((Component)h).transform));
			return sb.Append('\n').ToString();
		}

		/// <summary>The texts shown by each loaded scene, with the path of each Text.</summary>
		public static string Texts()
		{
			var sb = new StringBuilder();
			foreach (Scene s in LoadedTopFirst().Reverse())
			{
				sb.Append("[").Append(s.name).Append("]\n");
				foreach (GameObject root in s.GetRootGameObjects())
					foreach (Text t in root.GetComponentsInChildren<Text>())
						if (t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text)) sb.Append("  ").Append(PathOf(t.transform)).Append(": ").Append(t.text.Replace("\n", "\\n")).Append('\n');
			}
			return sb.ToString();
		}

		public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
	}
}
