// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// The DO... shortcuts on Transform, Image and Text. Each makes a tweener whose target is the
// component, so the tweener dies silently once the component or its GameObject is destroyed.
// snapping rounds the written values to whole numbers.

using System;
using DG.Tweening.Plugins.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener Make<T>(Component target, Core.DOGetter<T> getter, Core.DOSetter<T> setter, T endValue, float duration, ValueOps<T> ops, bool snapping)
		{
			var t = new ValueTweener<T>(getter, setter, endValue, duration, ops, target);
			t.options.snapping = snapping;
			return DOTween.Launch(t);
		}

		// ---- world position ----

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.position, v => target.position = v, endValue, duration, Vector3Ops.Instance, snapping);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration, FloatOps.Instance, snapping);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration, FloatOps.Instance, snapping);
		}

		// ---- local position ----

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3Ops.Instance, snapping);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, FloatOps.Instance, snapping);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, FloatOps.Instance, snapping);
		}

		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.localPosition.z, z => { Vector3 p = target.localPosition; p.z = z; target.localPosition = p; }, endValue, duration, FloatOps.Instance, snapping);
		}

		// ---- scale and rotation ----

		/// <summary>Tweens localScale.</summary>
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3Ops.Instance, false);
		}

		/// <summary>Tweens localScale to (endValue, endValue, endValue).</summary>
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		/// <summary>
		/// Tweens the world rotation to the given Euler angles, the shortest way (RotateMode.Fast).
		/// With SetRelative the end is the start rotation turned further by the angles, about the
		/// object's own axes.
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Make(target, () => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration, QuaternionOps.Instance, false);
		}

		// ---- UI alpha ----

		/// <summary>Tweens the alpha of the image's colour.</summary>
		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return Make(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, FloatOps.Instance, false);
		}

		/// <summary>Tweens the alpha of the text's colour.</summary>
		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return Make(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, FloatOps.Instance, false);
		}

		// ---- control ----

		/// <summary>Kills the running tweens whose target is this component, leaving its values where they are; returns how many.</summary>
		public static int DOKill(this Component target)
		{
			return DOTween.Kill(target);
		}
	}
}
