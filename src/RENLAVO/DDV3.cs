using System;
using System.Linq;
using UnityEngine;

namespace RENLAVO
{
    public class DDV3 : MonoBehaviour
    {
        #region //Vector3
        private DDV3() { }

        public static string ToString(Vector3 v3)
        {
			return String.Format("[{0:0.000},{1:0.000},{2:0.000}]", v3.x, v3.y, v3.z);
        }

        //normalize changes the magnitude of the vector to 1, while maintaining its direction.
        public static void Normalize长度归一(ref Vector3 v3)
        {
            v3.Normalize();
        }

        //Returns true if the vectors are equal.
        public static bool Equals基本相等(Vector3 p1, Vector3 p2)
        {
            return p1 == p2;
        }

        //Returns the angle between from and to in degrees.
        public static float Angle求夹角绝对值(Vector3 from, Vector3 to)
        {
            return Vector3.Angle(from, to);
        }

        //Returns a copy of vector with its magnitude clamped to a given maximum length.
        //If vector's magnitude is larger than length, it gets a new magnitude of length, maintaining its original
        //direction. If the magnitude is smaller, the vector is returned unchanged.
        public static Vector3 ClampMagnitude限制长度(Vector3 v, float maxLength)
        {
            return Vector3.ClampMagnitude(v, maxLength);
        }

        //Vector3.Distance returns the distance between a and b.
        public static float Distance求距离(Vector3 p1, Vector3 p2)
        {
            return Vector3.Distance(p1, p2);
        }

        public static float Dot点乘得到夹角余弦值(Vector3 v1, Vector3 v2)
        {
            return Vector3.Dot(v1, v2);
        }

        //Linearly interpolates between vectors a and b by t.
        //t is clamped between the range [0, 1].
        //When t = 0 returns a. When t = 1 return b. When t = 0.5 returns midpoint of a and b.
        public static Vector3 Lerp线性插值会钳制(Vector3 p1, Vector3 p2, float timeDelta_0_1)
        {
            return Vector3.Lerp(p1, p2, timeDelta_0_1);
        }

        //Linearly interpolates between vectors a and b by t.

        //The parameter t is not clamped, so values may be evaluated outside the bounds of both inputs.
        //When t = 0 returns a. When t = 1 return b. When t = 0.5 returns midpoint of a and b.
        public static Vector3 LerpUnclamped线性插值不钳制(Vector3 p1, Vector3 p2, float timeDelta)
        {
            return Vector3.LerpUnclamped(p1, p2, timeDelta);
        }

        //Moves a point current in a straight line towards a target point.
        //The vectors are treated as absolute positional points, not a directional vector.
        //The maximum distance the point will move is distance.
        //If distance is zero or less, or if the current and target points are the same, this function will
        //immediately return target.
        public static Vector3 MoveTowards走向(Vector3 p1, Vector3 p2, float maxDistanceDelta)
        {
            return Vector3.MoveTowards(p1, p2, maxDistanceDelta);
        }

        //Returns the reflection vector given the original const, and normal.
        public static Vector3 Reflect镜子反射(Vector3 p, Vector3 normal)
        {
            return Vector3.Reflect(p, normal.normalized);
        }

        //Gradually changes a vector towards a desired goal over time.
        //The vector is smoothed by some spring-damper like function, which will never overshoot.
        public static Vector3 SmoothDamp平滑阻尼(Vector3 current, Vector3 target,
                                   ref Vector3 currentVelocity, float smoothTime,
                                   float maxSpeed, float deltaTime)
        {
            return Vector3.SmoothDamp(current, target, ref currentVelocity, smoothTime, maxSpeed, deltaTime);
        }

        //Returns the projection of a const onto a normal.
        public static Vector3 Project投影垂足(Vector3 p, Vector3 normal)
        {
            return Vector3.Project(p, normal);
        }

        public static Vector3 RotateAround围绕轴旋转(Vector3 axisStart, Vector3 axisEnd, Vector3 p, float angle)
        {
            Vector3 dir = p - axisStart;// get point direction relative to pivot
            dir = Quaternion.AngleAxis(angle, axisEnd - axisStart) * dir;// rotate it
            Vector3 ret = axisStart + dir;// calculate rotated point
            return ret; // return it
        }

        public static Vector3 RotateTowards旋转矢量到目标(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            return Vector3.RotateTowards(current, target, maxRadiansDelta, maxMagnitudeDelta);
        }
        #endregion
    }
}
