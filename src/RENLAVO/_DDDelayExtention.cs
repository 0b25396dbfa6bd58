/*
 * Extension methods that schedule callbacks on a GameObject, or on a Component's GameObject,
 * through the Timing that DDDelay.___GetTiming returns for it. Each scheduling call builds a
 * coroutine with _DelayedCall or _CallContinuously and starts it in Segment.Update through
 * RunCoroutineInternal, passing the GameObject as its owner. That way the kill, pause, resume and
 * query methods called on the same object reach it. Tagged overloads register a tag for later
 * lookup, while untagged ones pass null. Component overloads forward to the GameObject, so both
 * kinds share one set of timers and tags.
 */
using System;
using System.Collections.Generic;
using RENLAVO;
using MovementEffects;
using UnityEngine;

namespace RENLAVO {
	/// Delay扩展, 方便调用延时回调
	public static class _DDDelayExtention {
		#region GameObject 扩展

		/// <summary>
		/// Every GameObject overload gets its Timing here, so each object is served by whatever
		/// Timing DDDelay keeps for it.
		/// </summary>
		static Timing GetTiming(GameObject obj){
			return DDDelay.___GetTiming (obj);
		}

		// uniqueTag

		public static void DelayCall(this GameObject obj, string tag, float delay, Action action){
			// Runs action once after delay seconds; obj is passed both to the coroutine and as its
			// owner.
			Timing timing = GetTiming (obj);
			timing.RunCoroutineInternal(timing._DelayedCall (delay, action, obj), Segment.Update, tag, null, obj);
		}

		public static void DelayCallRepeat(this GameObject obj, string tag, float period, Action action){
			Timing timing = GetTiming (obj);
			// Passing float.MaxValue as the total running time means the repeat, every period
			// seconds, has no practical end; stop it with DelayKill or DelayKillAll.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, period, action, null, obj), Segment.Update, tag, null, obj);
		}

		public static void DelayCallEveryFrame(this GameObject obj, string tag, Action action){
			Timing timing = GetTiming (obj);
			// A period of 0 calls the action on every Update instead of on an interval.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, 0, action, null, obj), Segment.Update, tag, null, obj);
		}



		public static void DelayCall<T>(this GameObject obj, string tag, float delay, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			// t is captured now and passed to action when it fires, so later changes to the
			// caller's variable are not seen. For a reference type, the same object is passed.
			timing.RunCoroutineInternal(timing._DelayedCall (t, delay, action, obj), Segment.Update,tag, null, obj);
		}

		public static void DelayCallRepeat<T>(this GameObject obj, string tag, float period, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			// The same captured t is passed on every repeat.
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, period, action, null, obj), Segment.Update, tag, null, obj);
		}

		public static void DelayCallEveryFrame<T>(this GameObject obj, string tag, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, 0, action, null, obj), Segment.Update, tag, null, obj);
		}

		/// <summary>
		/// Kills all update coroutines running on this GameObject that start with tag or equal it, whichever one has a match.
		/// </summary>
		/// <param name="obj">GameObject爱着的对象</param>
		/// <param name="tag">标记名字</param>
		/// <returns>Returns the number of coroutines destroyed.</returns>
		public static int DelayKill(this GameObject obj, string tag){
			Timing timing = GetTiming (obj);
			// Returns how many coroutines were killed; 0 means nothing matched the tag.
			return timing.KillCoroutinesOnInstance (tag);
		}

		/// <summary>
		/// 杀掉全部延时回调
		/// </summary>
		public static void DelayKillAll(this GameObject obj){
			Timing timing = GetTiming (obj);
			// Kills regardless of tag, which is how untagged timers on this object are stopped.
			timing.KillAllCoroutinesOnInstance ();
		}

		/// <summary>
		/// 生成延时回调Dump信息的
		/// </summary>
		/// <returns>The dump.</returns>
		public static string DelayDump(this GameObject obj){
			Timing timing = GetTiming (obj);
			// One ProcessIndex is reused for every slot, with its segment fixed to Update, so the
			// _processTags lookups match how these coroutines were started.
			Timing.ProcessIndex pi = new Timing.ProcessIndex (){ seg = Segment.Update };
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.AppendLine ();
			int count = 0;
			// Walks each Update slot below _nextUpdateProcessSlot and lists only the occupied
			// ones; the list covers the whole Timing returned for obj.
			for (pi.i = 0; pi.i < timing._nextUpdateProcessSlot; ++pi.i) {
				if (timing.UpdateProcesses [pi.i] != null) {
					string tag;
					// On a miss, TryGetValue leaves tag null, and appending null adds nothing, so
					// untagged timers show as blank lines.
					if (timing._processTags.TryGetValue (pi, out tag)) {

					}
					bool paused = timing.UpdatePaused [pi.i];
					if (paused) {
						// Paused entries get a [PAUSE] marker, and the others get plain
						// indentation.
						sb.Append ("[").Append("PAUSE").Append ("]  ");
					} else {
						sb.Append ("       ");
					}
					sb.Append (tag);
					sb.AppendLine ();
					count++;
				}
			}
			sb.AppendLine ("完成 ===========================");
			// The header is inserted at the front once count is known, and the newline appended at
			// the start puts it on its own line. With one paused timer tagged a and one running
			// timer tagged b, the text is the header with 2, then "[PAUSE]  a", then b after seven
			// spaces, then the footer.
			sb.Insert (0, "所有 " + count + " 个定时器如下");
			return sb.ToString ();
		}


		// 暂停延时回调

		/// <summary>
		/// Delays the pause.
		/// </summary>
		/// <returns>Returns True if successful, False otherwise.</returns>
		public static bool DelayPause(this GameObject obj, string tag){
			Timing timing = GetTiming (obj);
			// True when at least one coroutine was paused; a tag that matches nothing gives false.
			return timing.PauseCoroutinesOnInstance (tag) != 0;
		}

		/// <summary>
		/// Resumes the coroutines on this instance that start with tag or equal it, whichever one has a match.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayResume(this GameObject obj, string tag){
			Timing timing = GetTiming (obj);
			// True when at least one coroutine was resumed; false if none matched.
			return timing.ResumeCoroutinesOnInstance (tag) != 0;
		}

		/// <summary>
		/// Pauses all update coroutines running on this GameObject.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayPauseAll(this GameObject obj){
			Timing timing = GetTiming (obj);
			// Pauses every coroutine this object owns; false when it has none.
			return timing.PauseCoroutinesOnInstance () != 0;
		}

		/// <summary>
		/// Resumes all update coroutines running on this GameObject.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayResumeAll(this GameObject obj){
			Timing timing = GetTiming (obj);
			// Resumes every coroutine this object owns; false when none was resumed.
			return timing.ResumeCoroutinesOnInstance () != 0;
		}

		// 查询延时 

		/// <summary>
		/// Coroutines the with tag.
		/// </summary>
		public static bool DelayContains(this GameObject obj, string tag){
			Timing timing = GetTiming (obj);
			// Exact dictionary key lookup, so a mere prefix of a registered tag gives false.
			return timing._taggedProcesses.ContainsKey (tag);
		}

		/// <summary>
		/// 查询延时回调是否暂停
		/// </summary>
		public static bool DelayIsPause(this GameObject obj, string tag){
			Timing timing = GetTiming (obj);
			HashSet<Timing.ProcessIndex> hashSet;
			// Only the first process in the tag's set is checked, and HashSet order is not
			// defined, so with mixed pause states under one tag the answer depends on which comes
			// first. An unknown tag gives false, the same as a running one.
			if (timing._taggedProcesses.TryGetValue (tag, out hashSet)) {
				var etor = hashSet.GetEnumerator ();
				if (etor.MoveNext ()) {
					Timing.ProcessIndex pi = etor.Current;
					return timing.UpdatePaused [pi.i];
				}
			}
			return false;
		}

		#endregion


		#region GameObject 扩展 (无tag)

		public static void DelayCall(this GameObject obj, float delay, Action action){
			Timing timing = GetTiming (obj);
			// Untagged: no name is registered, so DelayContains and the tagged kill or pause calls
			// cannot single this timer out. Use DelayKillAll, DelayPauseAll or DelayResumeAll
			// instead.
			timing.RunCoroutineInternal(timing._DelayedCall (delay, action, obj), Segment.Update, null, null, obj);
		}

		public static void DelayCallRepeat(this GameObject obj, float period, Action action){
			Timing timing = GetTiming (obj);
			// Repeats every period seconds with no practical end, like the tagged version.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, period, action, null, obj), Segment.Update, null, null, obj);
		}

		public static void DelayCallEveryFrame(this GameObject obj, Action action){
			Timing timing = GetTiming (obj);
			// Period 0, so the action runs on every Update until the object's timers are killed.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, 0, action, null, obj), Segment.Update, null, null, obj);
		}



		public static void DelayCall<T>(this GameObject obj, float delay, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			// Same as the tagged generic delay, with t captured at scheduling time.
			timing.RunCoroutineInternal(timing._DelayedCall (t, delay, action, obj), Segment.Update, null, null, obj);
		}

		public static void DelayCallRepeat<T>(this GameObject obj, float period, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, period, action, null, obj), Segment.Update, null, null, obj);
		}

		public static void DelayCallEveryFrame<T>(this GameObject obj, Action<T> action, T t){
			Timing timing = GetTiming (obj);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, 0, action, null, obj), Segment.Update, null, null, obj);
		}


		#endregion
		#region Component 扩展

		// uniqueTag

		static Timing GetTiming(Component obj){
			// Resolves to the same Timing as the GameObject overload would for obj.gameObject.
			return DDDelay.___GetTiming (obj.gameObject);
		}

		public static void DelayCall(this Component obj, string tag, float delay, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// Uses obj.gameObject as the owner, so a timer started from a component can be killed
			// or paused through its GameObject or through any other component on it.
			timing.RunCoroutineInternal(timing._DelayedCall (delay, action, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}

		public static void DelayCallRepeat(this Component obj, string tag, float period, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// float.MaxValue total time, with period seconds between calls.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, period, action, null, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}

		public static void DelayCallEveryFrame(this Component obj, string tag, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// Period 0, so the action runs on every Update.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, 0, action, null, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}



		public static void DelayCall<T>(this Component obj, string tag, float delay, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			// t is captured at scheduling time and passed unchanged when the action fires.
			timing.RunCoroutineInternal(timing._DelayedCall (t, delay, action, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}

		public static void DelayCallRepeat<T>(this Component obj, string tag, float period, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, period, action, null, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}

		public static void DelayCallEveryFrame<T>(this Component obj, string tag, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, 0, action, null, obj.gameObject), Segment.Update, tag, null, obj.gameObject);
		}

		/// <summary>
		/// Kills all update coroutines running on this GameObject that start with tag or equal it, whichever one has a match.
		/// </summary>
		/// <param name="obj">GameObject爱着的对象</param>
		/// <param name="tag">标记名字</param>
		/// <returns>Returns the number of coroutines destroyed.</returns>
		public static int DelayKill(this Component obj, string tag){
			Timing timing = GetTiming (obj.gameObject);
			// Acts on all of the GameObject's timers, including ones started through other
			// components.
			return timing.KillCoroutinesOnInstance (tag);
		}

		/// <summary>
		/// 杀掉全部延时回调
		/// </summary>
		public static void DelayKillAll(this Component obj){
			Timing timing = GetTiming (obj.gameObject);
			// Stops every timer on the component's GameObject, not only the ones started from this
			// component.
			timing.KillAllCoroutinesOnInstance ();
		}

		/// <summary>
		/// 生成延时回调Dump信息的
		/// </summary>
		/// <returns>The dump.</returns>
		public static string DelayDump(this Component obj){
			// Produces the same dump as the GameObject version, for the component's GameObject.
			Timing timing = GetTiming (obj.gameObject);
			Timing.ProcessIndex pi = new Timing.ProcessIndex (){ seg = Segment.Update };
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.AppendLine ();
			int count = 0;
			for (pi.i = 0; pi.i < timing._nextUpdateProcessSlot; ++pi.i) {
				if (timing.UpdateProcesses [pi.i] != null) {
					string tag;
					if (timing._processTags.TryGetValue (pi, out tag)) {

					}
					bool paused = timing.UpdatePaused [pi.i];
					if (paused) {
						sb.Append ("[").Append("PAUSE").Append ("]  ");
					} else {
						sb.Append ("       ");
					}
					sb.Append (tag);
					sb.AppendLine ();
					count++;
				}
			}
			sb.AppendLine ("完成 ===========================");
			sb.Insert (0, "所有 " + count + " 个定时器如下");
			return sb.ToString ();
		}


		// 暂停延时回调

		/// <summary>
		/// Delays the pause.
		/// </summary>
		/// <returns>Returns True if successful, False otherwise.</returns>
		public static bool DelayPause(this Component obj, string tag){
			Timing timing = GetTiming (obj.gameObject);
			// Pauses matching timers anywhere on the GameObject; true when at least one matched.
			return timing.PauseCoroutinesOnInstance (tag) != 0;
		}

		/// <summary>
		/// Resumes the coroutines on this instance that start with tag or equal it, whichever one has a match.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayResume(this Component obj, string tag){
			Timing timing = GetTiming (obj.gameObject);
			// Resumes matching timers on the GameObject; false when none matched.
			return timing.ResumeCoroutinesOnInstance (tag) != 0;
		}

		/// <summary>
		/// Pauses all update coroutines running on this GameObject.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayPauseAll(this Component obj){
			Timing timing = GetTiming (obj.gameObject);
			// Pauses all of the GameObject's timers; false when it has none.
			return timing.PauseCoroutinesOnInstance () != 0;
		}

		/// <summary>
		/// Resumes all update coroutines running on this GameObject.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		public static bool DelayResumeAll(this Component obj){
			Timing timing = GetTiming (obj.gameObject);
			// Resumes all of the GameObject's timers; false when none was resumed.
			return timing.ResumeCoroutinesOnInstance () != 0;
		}

		// 查询延时 

		/// <summary>
		/// Coroutines the with tag.
		/// </summary>
		public static bool DelayContains(this Component obj, string tag){
			Timing timing = GetTiming (obj.gameObject);
			// Same exact-key lookup as the GameObject version.
			return timing._taggedProcesses.ContainsKey (tag);
		}

		/// <summary>
		/// 查询延时回调是否暂停
		/// </summary>
		public static bool DelayIsPause(this Component obj, string tag){
			Timing timing = GetTiming (obj.gameObject);
			HashSet<Timing.ProcessIndex> hashSet;
			// Checks only the first process of the tag's set, as the GameObject version does.
			if (timing._taggedProcesses.TryGetValue (tag, out hashSet)) {
				var etor = hashSet.GetEnumerator ();
				if (etor.MoveNext ()) {
					Timing.ProcessIndex pi = etor.Current;
					return timing.UpdatePaused [pi.i];
				}
			}
			return false;
		}

		#endregion

		#region Component 扩展 (无tag)

		public static void DelayCall(this Component obj, float delay, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// Untagged; it is stopped through DelayKillAll or paused through DelayPauseAll, on the
			// component or on its GameObject.
			timing.RunCoroutineInternal(timing._DelayedCall (delay, action, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}

		public static void DelayCallRepeat(this Component obj, float period, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// Repeats every period seconds until killed.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, period, action, null, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}

		public static void DelayCallEveryFrame(this Component obj, Action action){
			Timing timing = GetTiming (obj.gameObject);
			// Runs on every Update until killed.
			timing.RunCoroutineInternal(timing._CallContinuously (float.MaxValue, 0, action, null, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}



		public static void DelayCall<T>(this Component obj, float delay, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			// t is captured at scheduling time.
			timing.RunCoroutineInternal(timing._DelayedCall (t, delay, action, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}

		public static void DelayCallRepeat<T>(this Component obj, float period, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			// The same captured t is passed on every repeat.
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, period, action, null, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}

		public static void DelayCallEveryFrame<T>(this Component obj, Action<T> action, T t){
			Timing timing = GetTiming (obj.gameObject);
			timing.RunCoroutineInternal(timing._CallContinuously (t, float.MaxValue, 0, action, null, obj.gameObject), Segment.Update, null, null, obj.gameObject);
		}


		#endregion
	}
}
