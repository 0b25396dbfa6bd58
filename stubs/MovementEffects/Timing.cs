// Stands in for the MovementEffects plug-in's Timing, a coroutine timer that lives on a GameObject.
// This is a working replacement written for this project from how the game calls it
// (src/RENLAVO/_DDDelayExtention.cs and DDDelay.cs); it is not the plug-in's code.
//
// A process is an IEnumerator<float>. Each value it yields is the time, on the Timing's clock
// (localTime, which is Time.time), at which it wants to run again. Processes run in the Timing's
// Update, once a frame at most, in the order they were started. Each has a slot index in
// UpdateProcesses. It may carry a tag, recorded in _processTags (slot -> tag) and
// _taggedProcesses (tag -> slots). Finished and killed processes leave their slot and their tag
// at once. Slots are packed together again after each Update, or right away outside Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
	/// <summary>The part of the frame in which a process runs. Only Update is run here.</summary>
	public enum Segment
	{
		Update = 0,
	}

	public class Timing : MonoBehaviour
	{
		/// <summary>Where a process lives: its segment and its slot in that segment's arrays.</summary>
		public struct ProcessIndex : IEquatable<ProcessIndex>
		{
			public Segment seg;
			public int i;

			public bool Equals(ProcessIndex other) { return seg == other.seg && i == other.i; }
			public override bool Equals(object other) { return other is ProcessIndex && Equals((ProcessIndex)other); }
			public override int GetHashCode() { return ((int)seg * 16777619) ^ i; }
			public override string ToString() { return seg + "#" + i; }
		}

		const int InitialSlots = 16;

		/// <summary>The running processes of the Update segment. Slots from 0 to _nextUpdateProcessSlot - 1 are in use; a null slot is a process that has ended and not been packed away yet.</summary>
		public IEnumerator<float>[] UpdateProcesses = new IEnumerator<float>[InitialSlots];
		/// <summary>For each slot of UpdateProcesses, whether that process is paused.</summary>
		public bool[] UpdatePaused = new bool[InitialSlots];
		/// <summary>The number of UpdateProcesses slots in use. A new process takes this slot.</summary>
		public int _nextUpdateProcessSlot;
		/// <summary>The tag of each tagged process, by slot.</summary>
		public readonly Dictionary<ProcessIndex, string> _processTags = new Dictionary<ProcessIndex, string>();
		/// <summary>The slots of the processes carrying each tag. A tag is here only while one of its processes runs.</summary>
		public readonly Dictionary<string, HashSet<ProcessIndex>> _taggedProcesses = new Dictionary<string, HashSet<ProcessIndex>>();

		// per slot: the time at which the process runs next, the time it still had to wait when paused,
		// and the GameObject whose destruction ends it (null for none)
		float[] mUpdateWaitUntil = new float[InitialSlots];
		float[] mUpdatePausedRemaining = new float[InitialSlots];
		GameObject[] mUpdateOwners = new GameObject[InitialSlots];
		// the optional layer number each process was started with, by slot
		readonly Dictionary<ProcessIndex, int> mProcessLayers = new Dictionary<ProcessIndex, int>();

		bool mInUpdate;
		IEnumerator<float> mStepping;

		/// <summary>The Timing's clock: the game time (Time.time) that processes yield against.</summary>
		public float localTime { get { return Time.time; } }

		// ---- starting processes ----

		/// <summary>
		/// Starts a process in the given segment and runs its first step at once, up to its first
		/// yield. tag (may be null) names it for the *OnInstance calls. layer (may be null) is kept
		/// with the process as a number for grouping. If owner is given, the process ends as soon as
		/// owner is destroyed.
		/// </summary>
		public void RunCoroutineInternal(IEnumerator<float> coroutine, Segment segment, string tag, int? layer, GameObject owner)
		{
			if (coroutine == null) return;
			if (segment != Segment.Update) throw new ArgumentException("Only Segment.Update is supported.", "segment");

			int slot = _nextUpdateProcessSlot;
			EnsureCapacity(slot + 1);
			_nextUpdateProcessSlot = slot + 1;
			UpdateProcesses[slot] = coroutine;
			UpdatePaused[slot] = false;
			mUpdateWaitUntil[slot] = float.NegativeInfinity;
			mUpdatePausedRemaining[slot] = 0;
			mUpdateOwners[slot] = owner;

			var pi = new ProcessIndex { seg = Segment.Update, i = slot };
			if (tag != null) AddTag(pi, tag);
			if (layer.HasValue) mProcessLayers[pi] = layer.Value;

			Step(slot);
		}

		// ---- the processes the game runs ----

		/// <summary>Waits delay seconds, then calls action, unless cancelWith was given and has been destroyed by then.</summary>
		public IEnumerator<float> _DelayedCall(float delay, Action action, GameObject cancelWith)
		{
			yield return localTime + delay;
			if (Alive(cancelWith) && action != null) action();
		}

		/// <summary>Waits delay seconds, then calls action(data), unless cancelWith was given and has been destroyed by then.</summary>
		public IEnumerator<float> _DelayedCall<T>(T data, float delay, Action<T> action, GameObject cancelWith)
		{
			yield return localTime + delay;
			if (Alive(cancelWith) && action != null) action(data);
		}

		/// <summary>
		/// Calls action every period seconds (every frame when period is 0 or less) for timeframe
		/// seconds, then calls onDone. The first call comes one period after the start (with period 0,
		/// the next time the Timing updates). It stops without onDone once cancelWith, if given, is
		/// destroyed. With timeframe float.MaxValue it runs until killed.
		/// </summary>
		public IEnumerator<float> _CallContinuously(float timeframe, float period, Action action, Action onDone, GameObject cancelWith)
		{
			float end = EndTime(localTime, timeframe);
			float next = localTime + Math.Max(0f, period);
			yield return next;
			while (localTime <= end)
			{
				if (!Alive(cancelWith)) yield break;
				if (action != null) action();
				next = NextRun(next, period);
				yield return next;
			}
			if (Alive(cancelWith) && onDone != null) onDone();
		}

		/// <summary>As _CallContinuously, passing reference to action and onDone.</summary>
		public IEnumerator<float> _CallContinuously<T>(T reference, float timeframe, float period, Action<T> action, Action<T> onDone, GameObject cancelWith)
		{
			float end = EndTime(localTime, timeframe);
			float next = localTime + Math.Max(0f, period);
			yield return next;
			while (localTime <= end)
			{
				if (!Alive(cancelWith)) yield break;
				if (action != null) action(reference);
				next = NextRun(next, period);
				yield return next;
			}
			if (Alive(cancelWith) && onDone != null) onDone(reference);
		}

		static float EndTime(float start, float timeframe)
		{
			if (timeframe >= float.MaxValue || float.IsPositiveInfinity(timeframe)) return float.PositiveInfinity;
			return start + timeframe;
		}

		float NextRun(float previous, float period)
		{
			if (period <= 0) return localTime;
			float next = previous + period;
			// behind (a period shorter than a frame, or time spent paused): the next run is a period
			// from now, so calls are not made up for
			return next < localTime ? localTime + period : next;
		}

		static bool Alive(GameObject cancelWith)
		{
			return ReferenceEquals(cancelWith, null) || cancelWith;
		}

		// ---- kill, pause, resume ----

		/// <summary>
		/// Kills the processes whose tag equals tag or, when none does, those whose tag starts with it.
		/// Returns how many were killed.
		/// </summary>
		public int KillCoroutinesOnInstance(string tag)
		{
			int n = 0;
			foreach (ProcessIndex pi in Matching(tag))
			{
				Kill(pi.i);
				n++;
			}
			PackIfIdle();
			return n;
		}

		/// <summary>Kills every process on this Timing. Returns how many were killed.</summary>
		public int KillAllCoroutinesOnInstance()
		{
			int n = 0;
			for (int i = 0; i < _nextUpdateProcessSlot; i++)
			{
				if (UpdateProcesses[i] == null) continue;
				Kill(i);
				n++;
			}
			PackIfIdle();
			return n;
		}

		/// <summary>
		/// Pauses the processes whose tag equals tag or, when none does, those whose tag starts with it.
		/// A paused process keeps the time it still had to wait and does not run. Returns how many
		/// processes matched.
		/// </summary>
		public int PauseCoroutinesOnInstance(string tag)
		{
			int n = 0;
			foreach (ProcessIndex pi in Matching(tag))
			{
				Pause(pi.i);
				n++;
			}
			return n;
		}

		/// <summary>Pauses every process on this Timing. Returns how many there are.</summary>
		public int PauseCoroutinesOnInstance()
		{
			int n = 0;
			for (int i = 0; i < _nextUpdateProcessSlot; i++)
			{
				if (UpdateProcesses[i] == null) continue;
				Pause(i);
				n++;
			}
			return n;
		}

		/// <summary>
		/// Resumes the processes whose tag equals tag or, when none does, those whose tag starts with
		/// it. A resumed process waits what it still had to wait when paused. Returns how many
		/// processes matched.
		/// </summary>
		public int ResumeCoroutinesOnInstance(string tag)
		{
			int n = 0;
			foreach (ProcessIndex pi in Matching(tag))
			{
				Resume(pi.i);
				n++;
			}
			return n;
		}

		/// <summary>Resumes every process on this Timing. Returns how many there are.</summary>
		public int ResumeCoroutinesOnInstance()
		{
			int n = 0;
			for (int i = 0; i < _nextUpdateProcessSlot; i++)
			{
				if (UpdateProcesses[i] == null) continue;
				Resume(i);
				n++;
			}
			return n;
		}

		// the live processes for tag: the exact tag if any process has it, else every tag starting with it
		List<ProcessIndex> Matching(string tag)
		{
			var list = new List<ProcessIndex>();
			if (tag == null) return list;
			HashSet<ProcessIndex> set;
			if (_taggedProcesses.TryGetValue(tag, out set))
			{
				list.AddRange(set);
			}
			else
			{
				foreach (KeyValuePair<string, HashSet<ProcessIndex>> pair in _taggedProcesses)
					if (pair.Key.StartsWith(tag, StringComparison.Ordinal)) list.AddRange(pair.Value);
			}
			list.Sort((a, b) => a.i.CompareTo(b.i));
			return list;
		}

		void Pause(int i)
		{
			if (UpdatePaused[i]) return;
			UpdatePaused[i] = true;
			mUpdatePausedRemaining[i] = float.IsNegativeInfinity(mUpdateWaitUntil[i]) ? 0 : Math.Max(0f, mUpdateWaitUntil[i] - localTime);
		}

		void Resume(int i)
		{
			if (!UpdatePaused[i]) return;
			UpdatePaused[i] = false;
			mUpdateWaitUntil[i] = localTime + mUpdatePausedRemaining[i];
			mUpdatePausedRemaining[i] = 0;
		}

		// ends the process in slot i: the slot is emptied and its tag forgotten
		void Kill(int i)
		{
			IEnumerator<float> p = UpdateProcesses[i];
			if (p == null) return;
			ClearSlot(i);
			// a process killed from inside its own step is not disposed while it runs
			if (!ReferenceEquals(p, mStepping))
			{
				try { p.Dispose(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		void ClearSlot(int i)
		{
			var pi = new ProcessIndex { seg = Segment.Update, i = i };
			RemoveTag(pi);
			mProcessLayers.Remove(pi);
			UpdateProcesses[i] = null;
			UpdatePaused[i] = false;
			mUpdateWaitUntil[i] = 0;
			mUpdatePausedRemaining[i] = 0;
			mUpdateOwners[i] = null;
		}

		void AddTag(ProcessIndex pi, string tag)
		{
			_processTags[pi] = tag;
			HashSet<ProcessIndex> set;
			if (!_taggedProcesses.TryGetValue(tag, out set))
			{
				set = new HashSet<ProcessIndex>();
				_taggedProcesses.Add(tag, set);
			}
			set.Add(pi);
		}

		void RemoveTag(ProcessIndex pi)
		{
			string tag;
			if (!_processTags.TryGetValue(pi, out tag)) return;
			_processTags.Remove(pi);
			HashSet<ProcessIndex> set;
			if (_taggedProcesses.TryGetValue(tag, out set))
			{
				set.Remove(pi);
				if (set.Count == 0) _taggedProcesses.Remove(tag);
			}
		}

		// ---- the frame ----

		void Update()
		{
			mInUpdate = true;
			try
			{
				// processes started during this pass wait for the next frame
				int count = _nextUpdateProcessSlot;
				for (int i = 0; i < count; i++)
				{
					if (UpdateProcesses[i] == null || UpdatePaused[i]) continue;
					GameObject owner = mUpdateOwners[i];
					if (!ReferenceEquals(owner, null) && !owner)
					{
						Kill(i);
						continue;
					}
					if (localTime < mUpdateWaitUntil[i]) continue;
					Step(i);
				}
			}
			finally
			{
				mInUpdate = false;
			}
			Pack();
		}

		// runs one step of the process in slot i and records when it runs next, or ends it
		void Step(int i)
		{
			IEnumerator<float> p = UpdateProcesses[i];
			IEnumerator<float> outer = mStepping;
			mStepping = p;
			bool more;
			try { more = p.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			finally { mStepping = outer; }

			// killed from inside its own step (the slot is only ever reused after packing)
			if (!ReferenceEquals(UpdateProcesses[i], p)) return;
			if (!more)
			{
				ClearSlot(i);
				PackIfIdle();
				return;
			}
			float next = p.Current;
			if (float.IsNaN(next)) next = localTime;
			if (UpdatePaused[i])
				mUpdatePausedRemaining[i] = Math.Max(0f, next - localTime);
			else
				mUpdateWaitUntil[i] = next;
		}

		void PackIfIdle()
		{
			if (!mInUpdate && mStepping == null) Pack();
		}

		// moves the live processes down over the emptied slots, keeping their order and tags
		void Pack()
		{
			int n = _nextUpdateProcessSlot;
			int j = 0;
			for (int i = 0; i < n; i++)
			{
				if (UpdateProcesses[i] == null) continue;
				if (i != j)
				{
					var from = new ProcessIndex { seg = Segment.Update, i = i };
					var to = new ProcessIndex { seg = Segment.Update, i = j };
					UpdateProcesses[j] = UpdateProcesses[i];
					UpdatePaused[j] = UpdatePaused[i];
					mUpdateWaitUntil[j] = mUpdateWaitUntil[i];
					mUpdatePausedRemaining[j] = mUpdatePausedRemaining[i];
					mUpdateOwners[j] = mUpdateOwners[i];
					string tag;
					if (_processTags.TryGetValue(from, out tag))
					{
						RemoveTag(from);
						AddTag(to, tag);
					}
					int layer;
					if (mProcessLayers.TryGetValue(from, out layer))
					{
						mProcessLayers.Remove(from);
						mProcessLayers[to] = layer;
					}
					UpdateProcesses[i] = null;
					UpdatePaused[i] = false;
					mUpdateOwners[i] = null;
				}
				j++;
			}
			for (int k = j; k < n; k++)
			{
				UpdateProcesses[k] = null;
				UpdatePaused[k] = false;
				mUpdateOwners[k] = null;
			}
			_nextUpdateProcessSlot = j;
		}

		void EnsureCapacity(int size)
		{
			if (size <= UpdateProcesses.Length) return;
			int len = UpdateProcesses.Length;
			while (len < size) len *= 2;
			Array.Resize(ref UpdateProcesses, len);
			Array.Resize(ref UpdatePaused, len);
			Array.Resize(ref mUpdateWaitUntil, len);
			Array.Resize(ref mUpdatePausedRemaining, len);
			Array.Resize(ref mUpdateOwners, len);
		}

		void OnDestroy()
		{
			KillAllCoroutinesOnInstance();
		}
	}
}
