// Stand-in for Unity's player loop: a deterministic frame loop owned by this class (fixed time step,
// no wall clock), the lifecycle calls (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy), coroutines, Invoke, end-of-frame destruction and Instantiate's cloning. Written for
// this project; the host (example/) and the tests drive it through Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Step advances the static Time values by a fixed step, then runs in order: pending Start
	/// calls, Update, due timers and Invoke calls, ordinary coroutines, the OnUpdate event,
	/// LateUpdate, end-of-frame coroutines, queued destruction on both sides of the scene manager's
	/// end of frame, and input's end of frame. Engine tracks awoken, started and enabled components
	/// in hash sets, so Awake and Start run once and OnEnable and OnDisable only on a real change;
	/// Forget drops a destroyed component from all of them. Cloner builds the copied tree inactive,
	/// remaps fields that point inside it, then activates the copy.
	/// </summary>
	public static class Time
	{
		public static float time, deltaTime, unscaledTime, realtimeSinceStartup, timeSinceLevelLoad;
		/// <summary>
		/// Unity smooths this value over recent frames; this stub returns the current deltaTime
		/// unchanged.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount, renderedFrameCount;
		public static float timeScale = 1;
	}

	public class WaitForEndOfFrame { }
	public class WaitForSeconds
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public class UnityException : Exception { public UnityException(string message) : base(message) { } }

	public sealed class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal float mWaitUntil;
		internal bool mDone;
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		bool mAllow = true;
		public bool allowSceneActivation { get { return mAllow; } set { mAllow = value; } }
		public event Action<AsyncOperation> completed;
		internal void Complete() { isDone = true; progress = 1; completed?.Invoke(this); }
	}

	/// <summary>The stand-in's player loop. The host calls Step once a frame.</summary>
	public static class Engine
	{
		public const float FrameStep = 1f / 60f;
		internal static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly HashSet<Component> sAwoken = new HashSet<Component>();
		static readonly HashSet<Component> sStarted = new HashSet<Component>();
		static readonly HashSet<Component> sEnabled = new HashSet<Component>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Object> sToDestroy = new List<Object>();
		static readonly List<Tuple<float, Action>> sTimers = new List<Tuple<float, Action>>();
		static readonly List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		internal static bool sBuildingAsset, sDefer;
		/// <summary>The thread that resets and steps the loop: Unity's main thread.</summary>
		static int sMainThread;

		/// <summary>Called once a frame after the behaviours' Update (tween engines hook in here).</summary>
		public static event Action OnUpdate;
		/// <summary>Everything Debug.Log* prints goes through here; the host and tests may replace it.</summary>
		public static Action<string> LogSink = Console.WriteLine;

		class InvokeEntry { public MonoBehaviour owner; public string method; public float at; }

		internal static IEnumerable<GameObject> AllObjects() { return sObjects.Where(g => !g.mDestroyed).ToList(); }

		/// <summary>Builds a prefab asset: objects made inside build are not in any scene and get no lifecycle calls.</summary>
		public static GameObject CreateAsset(string name, Action<GameObject> build)
		{
			bool was = sBuildingAsset;
			sBuildingAsset = true;
			try
			{
				var go = new GameObject(name);
				build?.Invoke(go);
				return go;
			}
			finally { sBuildingAsset = was; }
		}

		/// <summary>Forgets every object, scene, timer and static time value (a fresh process, for tests).</summary>
		public static void Reset()
		{
			// what the last run made is gone, as in a new process: it compares equal to null
			foreach (GameObject go in sObjects.ToArray()) { foreach (Component c in go.mComponents) c.mDestroyed = true; go.mDestroyed = true; }
			sObjects.Clear(); sBehaviours.Clear(); sAwoken.Clear(); sStarted.Clear(); sEnabled.Clear();
			sCoroutines.Clear(); sToDestroy.Clear(); sTimers.Clear(); sInvokes.Clear();
			Time.time = Time.deltaTime = Time.unscaledTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0;
			Time.frameCount = Time.renderedFrameCount = 0;
			Time.timeScale = 1;
			sMainThread = Environment.CurrentManagedThreadId;
			SceneManager.ResetAll();
			Input.ResetAll();
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Step()
		{
			sMainThread = Environment.CurrentManagedThreadId;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += FrameStep;
			Time.realtimeSinceStartup += FrameStep;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.frameCount++;
			Time.renderedFrameCount++;
			Input.BeginFrame();

			StartPending();
			foreach (MonoBehaviour b in sBehaviours.ToArray()) if (Runs(b) && sStarted.Contains(b)) CallNamed(b, "Update");

			foreach (var t in sTimers.ToArray())
				if (Time.realtimeSinceStartup >= t.Item1) { sTimers.Remove(t); t.Item2(); }
			foreach (InvokeEntry e in sInvokes.ToArray())
			{
				if (e.owner == null) { sInvokes.Remove(e); continue; }
				if (Time.time < e.at || !e.owner.isActiveAndEnabled && !e.owner.gameObject.activeInHierarchy) continue;
				sInvokes.Remove(e);
				MethodInfo m = Messages.Find(e.owner.GetType(), e.method, 0);
				if (m != null) Call(e.owner, m, null);
			}
			RunCoroutines(false);
			OnUpdate?.Invoke();

			foreach (MonoBehaviour b in sBehaviours.ToArray()) if (Runs(b) && sStarted.Contains(b)) CallNamed(b, "LateUpdate");
			RunCoroutines(true);
			FlushDestroy();
			SceneManager.EndOfFrame();
			FlushDestroy();
			Input.EndFrame();
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 1e-4));
			for (int i = 0; i < frames; i++) Step();
		}

		internal static void After(float realSeconds, Action action) { sTimers.Add(Tuple.Create(Time.realtimeSinceStartup + realSeconds, action)); }

		static bool Runs(MonoBehaviour b) { return !b.mDestroyed && b.isActiveAndEnabled; }

		// ---- lifecycle ----
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> sMethodCache = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static MethodInfo Method(Type t, string name)
		{
			var key = Tuple.Create(t, name);
			if (!sMethodCache.TryGetValue(key, out MethodInfo m)) sMethodCache[key] = m = Messages.Find(t, name, 0);
			return m;
		}
		internal static object CallNamed(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			return m == null ? null : Call(c, m, null);
		}
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
		/// <summary>Start for the behaviours that have not started: before a frame's updates, and before input reaches them.</summary>
		internal static void StartPending()
		{
			foreach (MonoBehaviour b in sBehaviours.ToArray()) if (Runs(b) && !sStarted.Contains(b)) CallStart(b);
		}

		static void CallStart(MonoBehaviour b)
		{
			sStarted.Add(b);
			if (CallNamed(b, "Start") is IEnumerator e) b.StartCoroutine(e);
		}

		internal static void Register(Component c) { if (c is MonoBehaviour mb) sBehaviours.Add(mb); }
		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb) sBehaviours.Add(mb);
			if (!sDefer && c.gameObject.activeInHierarchy) Activate(c);
		}

		static void Activate(Component c)
		{
			if (c.mDestroyed) return;
			if (!sAwoken.Contains(c))
			{
				sAwoken.Add(c);
				if (c is MonoBehaviour) CallNamed(c, "Awake");
			}
			if (c.mDestroyed || !c.gameObject.activeInHierarchy) return;
			if (c is Behaviour b && b.enabled && !sEnabled.Contains(c))
			{
				sEnabled.Add(c);
				if (c is MonoBehaviour) CallNamed(c, "OnEnable");
			}
		}
		static void Deactivate(Component c)
		{
			if (sEnabled.Remove(c) && c is MonoBehaviour) CallNamed(c, "OnDisable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (sDefer) return;
			var comps = new List<Component>();
			Gather(go, comps);
			if (active)
			{
				foreach (Component c in comps) if (c.gameObject.activeInHierarchy) Activate(c);
			}
			else
			{
				foreach (Component c in comps) Deactivate(c);
				StopCoroutines(co => comps.Contains(co.mOwner));
			}
		}
		static void Gather(GameObject go, List<Component> list)
		{
			list.AddRange(go.mComponents);
			foreach (Transform t in go.transform.mChildren.ToArray()) Gather(t.gameObject, list);
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			if (sDefer) return;
			if (enabled) Activate(b); else Deactivate(b);
		}

		// ---- destruction ----
		internal static void QueueDestroy(Object o) { if (!sToDestroy.Contains(o)) sToDestroy.Add(o); }
		static void FlushDestroy()
		{
			while (sToDestroy.Count > 0)
			{
				Object o = sToDestroy[0];
				sToDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object o)
		{
			if (o.mDestroyed) return;
			if (o is GameObject go)
			{
				var comps = new List<Component>();
				Gather(go, comps);
				foreach (Component c in comps) Deactivate(c);
				foreach (Component c in comps) if (sAwoken.Contains(c) && c is MonoBehaviour) CallNamed(c, "OnDestroy");
				go.transform.SetParentNoEvents(null);
				MarkDestroyed(go);
			}
			else if (o is Component c)
			{
				// A Transform is skipped here without a message; Unity also refuses to destroy it,
				// but logs an error.
				if (c is Transform) return;
				Deactivate(c);
				if (sAwoken.Contains(c) && c is MonoBehaviour) CallNamed(c, "OnDestroy");
				Forget(c);
				c.gameObject.mComponents.Remove(c);
			}
			else o.mDestroyed = true;
		}
		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform t in go.transform.mChildren.ToArray()) MarkDestroyed(t.gameObject);
			foreach (Component c in go.mComponents) Forget(c);
			go.mDestroyed = true;
			sObjects.Remove(go);
		}
		static void Forget(Component c)
		{
			c.mDestroyed = true;
			if (c is MonoBehaviour mb) sBehaviours.Remove(mb);
			sAwoken.Remove(c); sStarted.Remove(c); sEnabled.Remove(c);
			StopCoroutines(co => co.mOwner == c);
			sInvokes.RemoveAll(e => e.owner == c);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { mOwner = owner, mRoutine = routine };
			if (routine == null) return co;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return co;
			}
			co.mStack.Push(routine);
			sCoroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			// as in Unity, a behaviour's coroutines are stopped from the main thread only
			if (sMainThread != 0 && Environment.CurrentManagedThreadId != sMainThread) throw new UnityException("StopCoroutine can only be called from the main thread.");
			StopCoroutines(co => co.mOwner == owner && which(co));
		}
		static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in sCoroutines.Where(which).ToList()) { co.mDone = true; sCoroutines.Remove(co); }
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mDone || !sCoroutines.Contains(co)) continue;
				if ((co.mWait is WaitForEndOfFrame) != endOfFrame) continue;
				if (Waiting(co)) continue;
				Advance(co);
			}
		}
		static bool Waiting(Coroutine co)
		{
			switch (co.mWait)
			{
				case WaitForSeconds _: return Time.time < co.mWaitUntil;
				case Coroutine other: return !other.mDone;
				case AsyncOperation op: return !op.isDone;
				case WWW www: return !www.isDone;
				default: return false;
			}
		}
		static void Advance(Coroutine co)
		{
			while (co.mStack.Count > 0)
			{
				IEnumerator top = co.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.mStack.Clear(); break; }
				if (co.mDone) return;
				if (!more) { co.mStack.Pop(); co.mWait = null; continue; }
				object y = top.Current;
				co.mWait = y;
				if (y is WaitForSeconds w) co.mWaitUntil = Time.time + w.mSeconds;
				if (y is IEnumerator nested) { co.mStack.Push(nested); co.mWait = null; continue; }
				return;
			}
			co.mDone = true;
			sCoroutines.Remove(co);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			sInvokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time });
		}

		// ---- application events ----
		/// <summary>Sends OnApplicationPause/OnApplicationFocus to every active behaviour, as a phone does.</summary>
		public static void SendApplicationEvent(string method, bool value)
		{
			foreach (MonoBehaviour b in sBehaviours.ToArray())
			{
				if (!Runs(b)) continue;
				MethodInfo m = Messages.Find(b.GetType(), method, 1);
				if (m != null) Call(b, m, new object[] { value });
			}
		}
	}

	static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> pose)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// An Object that is neither a GameObject nor a Component, such as a ScriptableObject,
			// comes back as a new instance with default field values, whereas Unity's Instantiate
			// copies its serialized fields.
			if (src == null) return (Object)Activator.CreateInstance(original.GetType(), true);
			var map = new Dictionary<Object, Object>();
			bool was = Engine.sBuildingAsset;
			Engine.sBuildingAsset = false;
			GameObject copy;
			try { copy = CopyTree(src, map); }
			finally { Engine.sBuildingAsset = was; }
			foreach (var pair in map) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			Transform t = copy.transform;
			if (parent != null) t.SetParentNoEvents(parent);
			if (pose != null) { t.position = pose.Item1; t.rotation = pose.Item2; }
			else if (parent != null && worldPositionStays) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
			if (copy.activeInHierarchy) Engine.ActiveChanged(copy, true);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name);
			go.mActiveSelf = false;
			go.tag = src.tag; go.layer = src.layer;
			map[src] = go;
			if (src.transform is RectTransform srt)
			{
				go.AddComponentInternal(typeof(RectTransform), false);
				var rt = (RectTransform)go.transform;
				rt.sizeDelta = srt.sizeDelta; rt.pivot = srt.pivot; rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax;
			}
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[st] = t;
			foreach (Component c in src.mComponents)
				if (!(c is Transform) && !c.mDestroyed)
				{
					var nc = (Component)Activator.CreateInstance(c.GetType(), true);
					nc.mGameObject = go;
					go.mComponents.Add(nc);
					map[c] = nc;
				}
			foreach (Transform child in st.mChildren)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.SetParentNoEvents(t);
			}
			foreach (Component c in go.mComponents) if (c is MonoBehaviour || c is Behaviour) Engine.Register(c);
			go.mActiveSelf = src.mActiveSelf;
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != null && type != typeof(Component) && type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
					bool internalState = type.Assembly == typeof(Object).Assembly && !f.IsPublic;
					if (!f.IsPublic && !internalState && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (internalState && (f.Name == "mGameObject" || f.Name == "mDestroyed")) continue;
					if (f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1) continue; // not serialized in Unity: the copy keeps its own
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Events.UnityEventBase ev) return ev.CloneFor(map);
			if (value is Array arr && !(value is string))
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object ne)) copy.SetValue(ne, i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && !(value is Delegate))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object ne) ? ne : e);
				return copy;
			}
			// Any other value, including an instance of a serializable class, is shared by
			// reference with the original, whereas Unity gives the clone its own deep copy of such
			// fields.
			return value;
		}
	}
}
