// Working replacement of the DOTween plug-in's API used by the game, written for this project.
// How each kind of tweened value is interpolated, offset and snapped, and the per-tween value options.

using System;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
	/// <summary>Options of a value tween: snapping rounds every written value to whole numbers.</summary>
	internal struct ValueOptions
	{
		internal bool snapping;
	}
}

namespace DG.Tweening.Plugins.Core
{
	/// <summary>The arithmetic a value tween needs for one value type.</summary>
	internal abstract class ValueOps<T>
	{
		/// <summary>Value at fraction t between a and b; t may leave 0..1 (overshooting eases).</summary>
		internal abstract T Lerp(T a, T b, float t);
		/// <summary>a moved on by the change d (relative end values, incremental loops).</summary>
		internal abstract T Add(T a, T d);
		/// <summary>The change that takes a to b, so that Add(a, Difference(a, b)) == b.</summary>
		internal abstract T Difference(T a, T b);
		/// <summary>v rounded to whole numbers.</summary>
		internal virtual T Snap(T v) { return v; }
	}

	internal sealed class FloatOps : ValueOps<float>
	{
		internal static readonly FloatOps Instance = new FloatOps();
		internal override float Lerp(float a, float b, float t) { return a + (b - a) * t; }
		internal override float Add(float a, float d) { return a + d; }
		internal override float Difference(float a, float b) { return b - a; }
		internal override float Snap(float v) { return (float)Math.Round(v); }
	}

	internal sealed class Vector3Ops : ValueOps<Vector3>
	{
		internal static readonly Vector3Ops Instance = new Vector3Ops();
		internal override Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		internal override Vector3 Add(Vector3 a, Vector3 d) { return a + d; }
		internal override Vector3 Difference(Vector3 a, Vector3 b) { return b - a; }
		internal override Vector3 Snap(Vector3 v)
		{
			return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
		}
	}

	/// <summary>
	/// Rotations: interpolated along the shortest arc (RotateMode.Fast); a change is a rotation
	/// applied in the rotated object's own axes, so Add(a, d) = a * d.
	/// </summary>
	internal sealed class QuaternionOps : ValueOps<Quaternion>
	{
		internal static readonly QuaternionOps Instance = new QuaternionOps();

		internal override Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			double dot = (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;
			if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
			double wa, wb;
			if (dot > 0.9999)
			{
				wa = 1 - t;
				wb = t;
			}
			else
			{
				double theta = Math.Acos(Math.Min(1, dot)), sin = Math.Sin(theta);
				wa = Math.Sin((1 - t) * theta) / sin;
				wb = Math.Sin(t * theta) / sin;
			}
			double x = wa * a.x + wb * b.x, y = wa * a.y + wb * b.y, z = wa * a.z + wb * b.z, w = wa * a.w + wb * b.w;
			double len = Math.Sqrt(x * x + y * y + z * z + w * w);
			if (len < 1e-12) return b;
			return new Quaternion((float)(x / len), (float)(y / len), (float)(z / len), (float)(w / len));
		}
		internal override Quaternion Add(Quaternion a, Quaternion d) { return a * d; }
		internal override Quaternion Difference(Quaternion a, Quaternion b) { return Quaternion.Inverse(a) * b; }
	}
}
