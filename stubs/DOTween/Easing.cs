// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// The easing curves, from their usual textbook formulas, over a normalised time 0..1.

using System;

namespace DG.Tweening.Core.Easing
{
	internal static class EaseCurves
	{
		/// <summary>Overshoot of the Back curves when SetEase gives none.</summary>
		internal const float DefaultOvershoot = 1.70158f;

		/// <summary>Eased fraction for the time fraction t (0..1); Back curves may leave 0..1 in between.</summary>
		internal static float Evaluate(Ease ease, float t, float overshoot, float period)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			float s = overshoot;
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.InBack:
					return t * t * ((s + 1f) * t - s);
				case Ease.OutBack:
				{
					float u = t - 1f;
					return u * u * ((s + 1f) * u + s) + 1f;
				}
				case Ease.InOutBack:
				{
					float s2 = s * 1.525f;
					float u = t * 2f;
					if (u < 1f) return 0.5f * (u * u * ((s2 + 1f) * u - s2));
					u -= 2f;
					return 0.5f * (u * u * ((s2 + 1f) * u + s2) + 2f);
				}
				case Ease.OutBounce:
					return OutBounce(t);
				case Ease.OutQuad:
				default:
					return -t * (t - 2f);
			}
		}

		static float OutBounce(float t)
		{
			const float k = 7.5625f, d = 2.75f;
			if (t < 1f / d) return k * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
			t -= 2.625f / d;
			return k * t * t + 0.984375f;
		}
	}
}
