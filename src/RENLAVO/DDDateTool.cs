/*
 * Formats and parses DateTime values with three fixed patterns: to milliseconds, date and time, or
 * date only. Each ParseX and ToStringX wrapper forwards its pattern to Parse or ToString.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace RENLAVO
{
    public static class DDDateTool
    {
        /// <summary>
        /// These patterns are public and writable, so reassigning one changes every parse and
        /// format that uses it.
        /// </summary>
        public static string MS_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";
        public static string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public static string DATE_FORMAT = "yyyy-MM-dd";


        public static DateTime Now
        {
            get
            {
                return DateTime.Now;
            }
        }

        public static string NowDateTimeString
        {
            get
            {
                return ToStringDateTime(DateTime.Now);
            }
        }

        public static DateTime Parse(string datetime, string fmt)
        {
            // A new DateTimeFormatInfo carries invariant-culture settings, so parsing does not
            // depend on the device's current culture.
            var info = new DateTimeFormatInfo();
            info.FullDateTimePattern = fmt;
            // Convert.ToDateTime goes through DateTime.Parse with this provider rather than an
            // exact-format parse, so the input is not held strictly to fmt.
            return Convert.ToDateTime(datetime, info);
        }

        /// <summary>
        /// Convert format string to datetime.
        /// </summary>
        public static DateTime ParseDate(string date)
        {
            return Parse(date, DATE_FORMAT);
        }

        /// <summary>
        /// Convert format string to datetime.
        /// </summary>
        public static DateTime ParseDateTime(string datetime)
        {
            return Parse(datetime, DATETIME_FORMAT);
        }

        public static DateTime ParseMsDateTime(string datetime)
        {
            return Parse(datetime, MS_FORMAT);
        }

        public static string ToString(DateTime datetime, string fmt)
        {
            return datetime.ToString(fmt);
        }

        public static string ToStringDate(DateTime date)
        {
            return ToString(date, DATE_FORMAT);
        }

        public static string ToStringDateTime(DateTime datetime)
        {
            return ToString(datetime, DATETIME_FORMAT);
        }

        public static string ToStringMSDateTime(DateTime datetime)
        {
            return ToString(datetime, MS_FORMAT);
        }

        public static DateTime DateOnly(DateTime dt)
        {
            // Keeps the year, month and day with the time zeroed; the result's Kind is Unspecified
            // whatever dt's Kind was.
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }
    }
}
