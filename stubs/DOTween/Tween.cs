// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// Tween is the common state and time logic; Tweener animates one value through a getter and a
// setter; Sequence plays appended tweens one after another.
//
// Timing: a tween plays from the moment it is made. Each frame, after the behaviours' Update, the
// engine's UnityEngine.Engine.OnUpdate advances every independent tween by Time.deltaTime (so
// Time.timeScale counts). A tweener reads its start value when it first gets time: at the first
// frame update after it was made, or, inside a sequence, when the sequence reaches it. A tweener
// of zero duration is the exception: it reads its start and writes its end value as soon as it is
// made, and completes at the next frame update.

using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>A running animation: a Tweener or a Sequence.</summary>
	public abstract class Tween
	{
		// Finishing is decided in double precision, with this tolerance, so that n frames of
		// Time.deltaTime reach a duration of n frames despite float rounding.
		const double EndTolerance = 1e-6;

		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease;
		internal float overshoot = EaseCurves.DefaultOvershoot, period;
		internal bool isRelative;
		/// <summary>The Unity object animated, if any: once it is destroyed the tween dies silently.</summary>
		internal UnityEngine.Object target;
		/// <summary>The sequence that drives this tween, or null when it runs on its own.</summary>
		internal Sequence sequence;

		internal bool started, killed;
		/// <summary>Time played, over all loops (independent tweens only).</summary>
		internal double elapsed;
		/// <summary>Local time last rendered by the owning sequence (NaN: never).</summary>
		internal double sequenceTime = double.NaN;

		internal Tween(Ease defaultEase)
		{
			ease = defaultEase;
		}

		// ---- what subclasses provide ----

		/// <summary>Reads start values (once, when the tween first gets time).</summary>
		internal abstract void Capture();
		/// <summary>Writes the value of loop loopIndex at the eased fraction (0 start, 1 end of the loop).</summary>
		internal abstract void Apply(int loopIndex, float eased);
		/// <summary>Called after SetRelative changes the meaning of the end value.</summary>
		internal virtual void RelativeChanged() { }
		/// <summary>Brings duration up to date (a sequence's duration follows its children).</summary>
		internal virtual void Refresh() { }
		internal virtual void MarkKilled() { killed = true; }

		// ---- time ----

		/// <summary>Loops counted for timing: a tween inside a sequence plays an endless loop setting once.</summary>
		internal int EffectiveLoops { get { return loops < 0 && sequence != null ? 1 : loops; } }

		/// <summary>Length of all loops (infinity for endless loops; 0 for a zero duration, whatever the loops).</summary>
		internal double FullDuration
		{
			get
			{
				Refresh();
				if (duration <= 0) return 0;
				int n = EffectiveLoops;
				return n < 0 ? double.PositiveInfinity : (double)duration * n;
			}
		}

		internal bool TargetGone { get { return !ReferenceEquals(target, null) && target == null; } }

		/// <summary>Renders the tween at time (over all loops); false when the tween died doing so.</summary>
		internal bool SafeRender(double time)
		{
			return Guard(() =>
			{
				double full = FullDuration;
				if (duration <= 0 || time >= full - EndTolerance) RenderEndUnguarded();
				else
				{
					int index = (int)Math.Floor(time / duration);
					float fraction = (float)((time - (double)index * duration) / duration);
					RenderLoop(index, fraction);
				}
			});
		}

		/// <summary>Renders the end of the last loop (of the first, for endless loops).</summary>
		internal bool RenderEnd() { return Guard(RenderEndUnguarded); }

		void RenderEndUnguarded()
		{
			int n = EffectiveLoops;
			RenderLoop(n < 0 ? 0 : n - 1, 1f);
		}

		void RenderLoop(int index, float fraction)
		{
			if (loopType == LoopType.Yoyo && (index & 1) == 1) fraction = 1f - fraction;
			Apply(index, EaseCurves.Evaluate(ease, fraction, overshoot, period));
		}

		/// <summary>
		/// Runs a step of the tween: a destroyed target kills it silently; in safe mode an exception
		/// from a getter or setter is logged and kills it. Reads start values first if not yet done.
		/// </summary>
		bool Guard(Action step)
		{
			if (killed) return false;
			if (TargetGone) { MarkKilled(); return false; }
			if (!DOTween.useSafeMode)
			{
				if (!started) { started = true; Capture(); }
				step();
				return true;
			}
			try
			{
				if (!started) { started = true; Capture(); }
				step();
				return true;
			}
			catch (Exception e)
			{
				MarkKilled();
				if (!TargetGone) UnityEngine.Debug.LogWarning("DOTween: tween killed after an error in its target: " + e.Message);
				return false;
			}
		}

		/// <summary>Advances an independent tween by dt seconds (called by the engine hook).</summary>
		internal void Advance(float dt)
		{
			if (killed || sequence != null) return;
			if (TargetGone) { MarkKilled(); return; }
			elapsed += dt;
			double full = FullDuration;
			if (elapsed >= full - EndTolerance)
			{
				elapsed = full;
				// A zero-duration tweener already wrote its end value when it was made.
				if (!(started && duration <= 0 && !(this is Sequence)) && !RenderEnd()) return;
				MarkKilled();
			}
			else SafeRender(elapsed);
		}

		/// <summary>Called by the settings methods: a zero-duration tweener made this frame shows them at once.</summary>
		internal void SettingsChanged()
		{
			if (started && !killed && sequence == null && duration <= 0 && !(this is Sequence)) RenderEnd();
		}
	}

	/// <summary>A tween that animates one value from its current value to an end value.</summary>
	public abstract class Tweener : Tween
	{
		internal Tweener() : base(Ease.OutQuad) { }
	}

	/// <summary>Tweener of a value of type T reached through a getter and a setter.</summary>
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> mGetter;
		readonly DOSetter<T> mSetter;
		readonly ValueOps<T> mOps;
		readonly T mEndSetting;
		internal ValueOptions options;

		T mStart, mEnd, mChange;
		// Incremental loops: the start and end of loop mLoopIndex.
		T mLoopStart, mLoopEnd;
		int mLoopIndex;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, ValueOps<T> ops, UnityEngine.Object target)
		{
			mGetter = getter;
			mSetter = setter;
			mEndSetting = endValue;
			mOps = ops;
			this.duration = duration < 0 ? 0 : duration;
			this.target = target;
		}

		internal override void Capture()
		{
			mStart = mGetter();
			ResolveEnd();
		}

		void ResolveEnd()
		{
			mEnd = isRelative ? mOps.Add(mStart, mEndSetting) : mEndSetting;
			mChange = mOps.Difference(mStart, mEnd);
			mLoopStart = mStart;
			mLoopEnd = mEnd;
			mLoopIndex = 0;
		}

		internal override void RelativeChanged()
		{
			if (started) ResolveEnd();
		}

		internal override void Apply(int loopIndex, float eased)
		{
			T a = mStart, b = mEnd;
			if (loopType == LoopType.Incremental)
			{
				if (loopIndex < mLoopIndex) { mLoopStart = mStart; mLoopEnd = mEnd; mLoopIndex = 0; }
				while (mLoopIndex < loopIndex)
				{
					mLoopStart = mLoopEnd;
					mLoopEnd = mOps.Add(mLoopEnd, mChange);
					mLoopIndex++;
				}
				a = mLoopStart;
				b = mLoopEnd;
			}
			T value = eased == 0f ? a : eased == 1f ? b : mOps.Lerp(a, b, eased);
			if (options.snapping) value = mOps.Snap(value);
			mSetter(value);
		}
	}

	/// <summary>Plays appended tweens one after another, as one tween.</summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> mChildren = new List<Tween>();
		readonly List<double> mOffsets = new List<double>();
		readonly List<double> mLengths = new List<double>();

		internal Sequence() : base(Ease.Linear) { }

		/// <summary>
		/// Adds a tween to play after everything appended before. The tween stops running on its
		/// own and is driven by this sequence from then on.
		/// </summary>
		public Sequence Append(Tween t)
		{
			if (t == null || t == this || t.killed || t.sequence != null || killed) return this;
			if (t is Sequence && Contains((Sequence)t, this)) return this;
			t.sequence = this;
			t.elapsed = 0;
			mChildren.Add(t);
			Refresh();
			return this;
		}

		static bool Contains(Sequence outer, Tween t)
		{
			for (Sequence s = t.sequence; s != null; s = s.sequence) if (s == outer) return true;
			return false;
		}

		internal override void Refresh()
		{
			mOffsets.Clear();
			mLengths.Clear();
			double at = 0;
			foreach (Tween c in mChildren)
			{
				double length = c.FullDuration;
				mOffsets.Add(at);
				mLengths.Add(length);
				at += length;
			}
			duration = (float)at;
		}

		internal override void Capture() { }

		internal override void Apply(int loopIndex, float eased)
		{
			double time = Math.Max(0, Math.Min(duration, (double)eased * duration));
			if (eased >= 1f) time = duration;
			// Children after the time go back to their start, last first, so that earlier children win.
			for (int i = mChildren.Count - 1; i >= 0; i--)
			{
				Tween c = mChildren[i];
				if (c.killed || time >= mOffsets[i]) continue;
				if (c.started && c.sequenceTime != 0) RenderChild(c, 0, mLengths[i]);
			}
			for (int i = 0; i < mChildren.Count; i++)
			{
				Tween c = mChildren[i];
				if (c.killed || time < mOffsets[i]) continue;
				double local = Math.Min(time - mOffsets[i], mLengths[i]);
				if (local != c.sequenceTime || !c.started) RenderChild(c, local, mLengths[i]);
			}
		}

		static void RenderChild(Tween c, double local, double length)
		{
			if (local >= length ? c.RenderEnd() : c.SafeRender(local)) c.sequenceTime = local;
		}

		internal override void MarkKilled()
		{
			base.MarkKilled();
			foreach (Tween c in mChildren) c.MarkKilled();
		}
	}
}
