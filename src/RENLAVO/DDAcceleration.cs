/*
 * Detects left and right device tilt from the accelerometer's x axis, and converts between sines
 * and angles in degrees. IsLeft and IsRight each keep their own static latch and latch time, which
 * every caller shares. They compare against Time.time, so they are meant to be polled repeatedly.
 * Both turn x into degrees with SinToDegree and negate the result, so a negative x reads as a
 * positive left tilt.
 */
using UnityEngine;

namespace RENLAVO
{
    public class DDAcceleration
    {
        static float _IsLeftTime = 0f;
        static bool _IsLeft = false;
        static bool _IsRight = false;
        static float _IsRightTime = 0f;

        /// <summary>
        /// 正弦值 转化角度值
        /// </summary>
        /// <param name="sin"> -1 ~ 1</param>
        /// <returns> -90 ~ 90（角度值）</returns>
        public static float SinToDegree(float sin)
        {
            // Mathf.Asin returns NaN outside -1..1, and acceleration readings can go past 1 g
            // while shaking, so the input is clamped first.
            if (sin < -1)
            {
                sin = -1;
            }
            if (sin > 1)
            {
                sin = 1;
            }
            float rad = Mathf.Asin(sin);
            return rad * Mathf.Rad2Deg;
        }

        /// <summary>
        /// 角度值 转化正弦值
        /// </summary>
        /// <param name="degree"> -90 ~ 90</param>
        public static float DegreeToSin(float degree)
        {
            if (degree < -90)
            {
                degree = -90;
            }
            if (degree > 90)
            {
                degree = 90;
            }
            float rad = degree * Mathf.Deg2Rad;
            return Mathf.Sin(rad);
        }

        /// <summary>
        /// 加速计抖动
        /// </summary>
        public static bool IsLeft(float degree_to_left = 12f, float degree_to_back = 5f)
        {
            float leftRightSin = Input.acceleration.x;
            // Example: acceleration.x = -0.3 gives asin of about -17.5 degrees, negated to 17.5,
            // which passes the default 12-degree threshold.
            float leftRightDegree = -DDAcceleration.SinToDegree(leftRightSin);

            // Once 0.4 seconds have passed since latching, tilting past zero to the other side
            // clears the latch; within those 0.4 seconds the latch holds whatever the angle.
            if (leftRightDegree < 0 && (Time.time - _IsLeftTime > 0.4f))
            {
                _IsLeft = false;
            }
            else if (!_IsLeft && leftRightDegree >= degree_to_left)
            {
                // The latch sets at degree_to_left and clears only at degree_to_back or below, a
                // gap that stops it flickering around a single threshold.
                _IsLeft = true;
                _IsLeftTime = Time.time;
            }
            else if (_IsLeft && leftRightDegree <= degree_to_back && (Time.time - _IsLeftTime > 0.4f))
            {
                _IsLeft = false;
            }
            return _IsLeft;
        }

        /// <summary>
        /// 加速计抖动
        /// </summary>
        public static bool IsRight(float degree_to_right = 12f, float degree_to_back = 5f)
        {

            float leftRightSin = Input.acceleration.x;
            float rightLeftDegree = -DDAcceleration.SinToDegree(leftRightSin);


            if (rightLeftDegree > 0 && (Time.time - _IsRightTime > 0.4f))
            {
                _IsRight = false;
            }
            else
            {
                // Negating makes rightward tilt positive, e.g. x = 0.3 gives -17.5 then 17.5, so
                // the same threshold checks as IsLeft apply.
                rightLeftDegree = -rightLeftDegree;
                if (!_IsRight && rightLeftDegree >= degree_to_right)
                {
                    _IsRight = true;
                    _IsRightTime = Time.time;
                }
                else if (_IsRight && rightLeftDegree <= degree_to_back && (Time.time - _IsRightTime > 0.4f))
                {
                    _IsRight = false;
                }
            }
            return _IsRight;
        }
    }
}
