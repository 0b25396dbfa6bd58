// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// The chainable settings of a tween: SetEase, SetLoops and SetRelative. Each returns the tween it
// was called on.

using System;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		/// <summary>Sets the easing curve (Back curves use the usual overshoot of 1.70158).</summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			return SetEase(t, ease, EaseCurves.DefaultOvershoot, 0f);
		}

		/// <summary>Sets the easing curve and, for the Back curves, how far it overshoots.</summary>
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
		{
			return SetEase(t, ease, overshoot, 0f);
		}

		/// <summary>
		/// Sets the easing curve with an amplitude and a period; the amplitude is the overshoot of
		/// the Back curves, the period is kept but none of the curves here use it.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
		{
			if (t == null || t.killed) return t;
			t.ease = ease;
			t.overshoot = amplitude;
			t.period = period;
			return t;
		}

		/// <summary>
		/// Plays the tween loops times (-1: for ever): Restart starts each loop again, Yoyo plays
		/// every second loop backwards, Incremental adds the change once more each loop. A
		/// sequence treats Incremental as Restart.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || t.killed) return t;
			t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
			t.loopType = loopType;
			t.SettingsChanged();
			return t;
		}

		/// <summary>Makes the end value relative: the tween ends at start + end value.</summary>
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			if (t == null || t.killed) return t;
			if (t.isRelative != isRelative)
			{
				t.isRelative = isRelative;
				t.RelativeChanged();
			}
			t.SettingsChanged();
			return t;
		}
	}
}
