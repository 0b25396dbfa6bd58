// Stand-in for UnityEngine.SceneManagement: the list of loaded scenes, single and additive loads,
// async loads that honour allowSceneActivation, unloads at the end of the frame and the
// sceneLoaded/sceneUnloaded events. Scene content comes from the host's table (SceneManager.Table).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public class SceneData
	{
		internal static int sNextHandle;
		internal readonly int handle = ++sNextHandle;
		internal string name;
	}

	public struct Scene
	{
		internal SceneData mData;
		internal Scene(SceneData data) { mData = data; }
		public string name { get { return mData == null ? null : mData.name; } }
		public int handle { get { return mData == null ? 0 : mData.handle; } }
		public GameObject[] GetRootGameObjects()
		{
			SceneData d = mData;
			return Engine.AllObjects().Where(g => g.transform.parent == null && g.mScene.mData == d && d != null).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.mData == b.mData; }
		public static bool operator !=(Scene a, Scene b) { return a.mData != b.mData; }
		public override bool Equals(object o) { return o is Scene s && s == this; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		/// <summary>The host's scene table: scene name -> code that creates the scene's objects. As in Unity, a scene name is matched ignoring case.</summary>
		public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

		internal static readonly List<SceneData> sLoaded = new List<SceneData>();
		internal static Scene sDontDestroy = new Scene(new SceneData { name = "DontDestroyOnLoad" });
		internal static Scene? sBuildScene;
		static readonly List<Action> sPending = new List<Action>();
		static readonly List<Tuple<AsyncOperation, string, LoadSceneMode>> sAsync = new List<Tuple<AsyncOperation, string, LoadSceneMode>>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;

		internal static void ResetAll()
		{
			// the events keep their subscribers: they belong to the game's static state, which lives on
			sLoaded.Clear(); sPending.Clear(); sAsync.Clear(); sBuildScene = null;
		}

		public static int sceneCount { get { return sLoaded.Count; } }
		public static Scene GetSceneAt(int index) { return new Scene(sLoaded[index]); }
		public static Scene GetActiveScene() { return sLoaded.Count == 0 ? new Scene() : new Scene(sLoaded[0]); }
		public static Scene GetSceneByName(string name) { return new Scene(sLoaded.FirstOrDefault(s => s.name == name)); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!Exists(sceneName)) return;
			sPending.Add(() => DoLoad(sceneName, mode));
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			if (!Exists(sceneName)) return null;
			var op = new AsyncOperation();
			sAsync.Add(Tuple.Create(op, sceneName, mode));
			return op;
		}
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			var op = new AsyncOperation();
			SceneData d = scene.mData;
			sPending.Add(() => { Unload(d); op.Complete(); });
			return op;
		}
		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			// A child object only logs an error and stays where it is in this stub, while Unity
			// throws an ArgumentException for it.
			if (go.transform.parent != null) { Debug.LogError("Gameobject is not a root in a scene"); return; }
			go.SetSceneRecursive(scene);
		}

		static bool Exists(string name)
		{
			if (Table.ContainsKey(name)) return true;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return false;
		}

		/// <summary>Called by the frame loop at the end of each frame.</summary>
		internal static void EndOfFrame()
		{
			foreach (var a in sAsync.ToArray())
			{
				AsyncOperation op = a.Item1;
				// In this stub, progress climbs a fixed 0.3 each frame up to 0.9, unlike Unity,
				// where it follows the real load. From 0.9 on, the load runs at the end of the
				// first frame that finds allowSceneActivation set.
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation)
				{
					sAsync.Remove(a);
					sPending.Add(() => { DoLoad(a.Item2, a.Item3); op.Complete(); });
				}
			}
			while (sPending.Count > 0)
			{
				Action a = sPending[0];
				sPending.RemoveAt(0);
				a();
			}
		}

		static void Unload(SceneData d)
		{
			if (d == null || !sLoaded.Contains(d)) return;
			foreach (GameObject go in new Scene(d).GetRootGameObjects()) Engine.DestroyNow(go);
			sLoaded.Remove(d);
			sceneUnloaded?.Invoke(new Scene(d));
		}

		static void DoLoad(string name, LoadSceneMode mode)
		{
			name = Table.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			if (mode == LoadSceneMode.Single)
				foreach (SceneData old in sLoaded.ToArray()) Unload(old);
			var data = new SceneData { name = name };
			sLoaded.Add(data);
			Scene scene = new Scene(data);
			Scene? was = sBuildScene;
			sBuildScene = scene;
			bool defer = Engine.sDefer;
			Engine.sDefer = true;
			try { Table[name](); }
			finally { sBuildScene = was; Engine.sDefer = defer; }
			// as in Unity, every object of the scene exists before the first Awake runs
			foreach (GameObject root in scene.GetRootGameObjects()) Engine.ActiveChanged(root, root.activeInHierarchy);
			if (mode == LoadSceneMode.Single) Time.timeSinceLevelLoad = 0;
			sceneLoaded?.Invoke(scene, mode);
		}
	}
}
