// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// The enums the game's scripts name.

namespace DG.Tweening
{
	/// <summary>Easing curves; the default of a tweener is OutQuad, of a sequence Linear.</summary>
	public enum Ease
	{
		Linear,
		OutQuad,
		InBack,
		OutBack,
		InOutBack,
		OutBounce
	}

	/// <summary>How a tween with more than one loop plays its later loops.</summary>
	public enum LoopType
	{
		/// <summary>Every loop starts again from the start value.</summary>
		Restart,
		/// <summary>Odd loops play backwards, so the tween goes there and back.</summary>
		Yoyo,
		/// <summary>Every loop continues from the previous loop's end by the same change.</summary>
		Incremental
	}

	/// <summary>How DORotate turns towards its end rotation.</summary>
	public enum RotateMode
	{
		/// <summary>Takes the shortest way to the end rotation (never more than 180 degrees).</summary>
		Fast
	}

	/// <summary>How much the tween engine logs; accepted by DOTween.Init.</summary>
	public enum LogBehaviour
	{
		ErrorsOnly = 2
	}
}

namespace DG.Tweening.Core
{
	/// <summary>Reads the current value of a tweened property.</summary>
	public delegate T DOGetter<out T>();
	/// <summary>Writes a new value of a tweened property.</summary>
	public delegate void DOSetter<in T>(T newValue);
}
