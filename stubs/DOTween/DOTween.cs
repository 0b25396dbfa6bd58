// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// The DOTween entry points (Init, To, Sequence) and the engine hook that advances the tweens.

using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		/// <summary>When true (the default) an exception inside a tween's getter or setter is logged and does not escape.</summary>
		public static bool useSafeMode = true;

		static readonly List<Tween> sTweens = new List<Tween>();
		static bool sHooked;

		/// <summary>
		/// Sets the global options. Tweens are never recycled here, so recycleAllByDefault has no
		/// effect, nor has logBehaviour; useSafeMode is kept in the field above.
		/// </summary>
		public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
		{
			DOTween.useSafeMode = useSafeMode;
			Hook();
		}

		/// <summary>Tweens any Vector3 reached through a getter and a setter.</summary>
		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Launch(new ValueTweener<Vector3>(getter, setter, endValue, duration, Vector3Ops.Instance, null));
		}

		/// <summary>A new, empty sequence; fill it with Append. It starts playing at the next frame update.</summary>
		public static Sequence Sequence()
		{
			return Launch(new Sequence());
		}

		/// <summary>Starts a newly made tween: it joins the frame updates; a zero-duration tweener writes its end value now.</summary>
		internal static T Launch<T>(T t) where T : Tween
		{
			Hook();
			sTweens.Add(t);
			if (t.duration <= 0 && !(t is Sequence)) t.SafeRender(0);
			return t;
		}

		/// <summary>Kills the running tweens whose target is the given object; returns how many.</summary>
		internal static int Kill(UnityEngine.Object target)
		{
			int n = 0;
			foreach (Tween t in sTweens) if (!t.killed && ReferenceEquals(t.target, target)) { t.MarkKilled(); n++; }
			return n;
		}

		static void Hook()
		{
			if (sHooked) return;
			sHooked = true;
			Engine.OnUpdate += Update;
		}

		/// <summary>Once a frame: advances every independent tween by Time.deltaTime, in the order they were made.</summary>
		static void Update()
		{
			float dt = Time.deltaTime;
			// Tweens made while this runs get their first update next frame.
			int count = sTweens.Count;
			for (int i = 0; i < count; i++) sTweens[i].Advance(dt);
			sTweens.RemoveAll(t => t.killed || t.sequence != null);
		}
	}
}
