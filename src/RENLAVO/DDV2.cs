using System;
using System.Linq;
using UnityEngine;

namespace RENLAVO
{
    public class DDV2
    {
        private DDV2() { }

        public static string ToString(Vector2 v2)
        {
			return String.Format("[{0:0.000},{1:0.000}]", v2.x, v2.y);
        }

        //normalize changes the magnitude of the vector to 1, while maintaining its direction.
        public static void Normalize长度归一(ref Vector2 v2)
        {
            v2.Normalize();
        }

        //Returns true if the vectors are equal.
        public static bool Equals基本相等(Vector2 p1, Vector2 p2)
        {
            return p1 == p2;
        }

        //Returns the angle between from and to in degrees.
        public static float Angle求夹角绝对值(Vector2 from, Vector2 to)
        {
            return Vector2.Angle(from, to);
        }

        public static float Angle求和X轴夹角(Vector2 p)
        {
            float angle = Angle求夹角绝对值(Vector2.right, p);
            if (p.y < 0) { angle = -angle; }
            return angle;
        }

        //Returns a copy of vector with its magnitude clamped to a given maximum length.
        //If vector's magnitude is larger than length, it gets a new magnitude of length, maintaining its original
        //direction. If the magnitude is smaller, the vector is returned unchanged.
        public static Vector2 ClampMagnitude限制长度(Vector2 v, float maxLength)
        {
            return Vector2.ClampMagnitude(v, maxLength);
        }

        //Vector2.Distance returns the distance between a and b.
        public static float Distance求距离(Vector2 p1, Vector2 p2)
        {
            return Vector2.Distance(p1, p2);
        }

        //The dot product is a float value equal to the magnitudes of the two vectors multiplied together and then multiplied by
        //the cosine of the angle between them: A.B = ||A|| * cos(θ) * ||B||.
        public static float Dot点乘得到夹角余弦值(Vector2 v1, Vector2 v2)
        {
            return Vector2.Dot(v1, v2);
        }

        //Linearly interpolates between vectors a and b by t.
        //t is clamped between the range [0, 1].
        //When t = 0 returns a. When t = 1 return b. When t = 0.5 returns midpoint of a and b.
        public static Vector2 Lerp线性插值会钳制(Vector2 p1, Vector2 p2, float timeDelta_0_1)
        {
            return Vector2.Lerp(p1, p2, timeDelta_0_1);
        }

        //Linearly interpolates between vectors a and b by t.

        //The parameter t is not clamped, so values may be evaluated outside the bounds of both inputs.
        //When t = 0 returns a. When t = 1 return b. When t = 0.5 returns midpoint of a and b.
        public static Vector2 LerpUnclamped线性插值不钳制(Vector2 p1, Vector2 p2, float timeDelta)
        {
            return Vector2.LerpUnclamped(p1, p2, timeDelta);
        }

        //Moves a point current in a straight line towards a target point.
        //The vectors are treated as absolute positional points, not a directional vector.
        //The maximum distance the point will move is distance.
        //If distance is zero or less, or if the current and target points are the same, this function will
        //immediately return target.
        public static Vector2 MoveTowards走向(Vector2 p1, Vector2 p2, float maxDistanceDelta)
        {
            return Vector2.MoveTowards(p1, p2, maxDistanceDelta);
        }

        //Returns the reflection vector given the original const, and normal.
        public static Vector2 Reflect镜子反射(Vector2 p, Vector2 normal)
        {
            return Vector2.Reflect(p, normal.normalized);
        }

        //Gradually changes a vector towards a desired goal over time.
        //The vector is smoothed by some spring-damper like function, which will never overshoot.
        public static Vector2 SmoothDamp平滑阻尼(Vector2 current, Vector2 target,
                                   ref Vector2 currentVelocity, float smoothTime,
                                   float maxSpeed, float deltaTime)
        {
            return Vector2.SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, deltaTime);
        }

        //Returns the projection of a const onto a normal.
        public static Vector2 Project投影垂足(Vector2 p, Vector2 normal)
        {
            return (Vector2)Vector3.Project(p, normal);
        }

        public static Vector2 RotateAround旋转(Vector2 circleCenter, Vector2 p, float angle)
        {
			if (p == circleCenter) { return p; }
			Vector2 sub = p - circleCenter;
			float orig = Angle求和X轴夹角(sub);
			float toal = orig + angle;

            float rad = Mathf.Deg2Rad * toal;
            Vector2 ret;
            ret.x = Mathf.Cos(rad);
            ret.y = Mathf.Sin(rad);
            ret *= sub.magnitude;
            ret += circleCenter;
            return ret;
        }
    }
}
