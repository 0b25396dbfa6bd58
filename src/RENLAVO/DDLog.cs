/*
 * Logging facade whose log methods all have empty bodies, so calls from the layer and message
 * helpers print nothing and only evaluate their arguments. LogSlow returns at once and
 * isUnityEditorBuild is a constant true. TimePair and myTimes hold a current and a previous time
 * per string key, but nothing here reads or writes them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENLAVO
{
    public class DDLog
    {
        public class TimePair
        {
            public float currentTime;
            public float lastTime;
        }

        static public Dictionary<string, TimePair> myTimes = new Dictionary<string, TimePair>();

        public static void LogSlow(params object[] args)
        {
            return;
        }

        static bool isUnityEditorBuild()
        {
            return true;
        }

        //真机调试日志关闭
        static void myLog(string file, int line, string str, UnityEngine.Object obj = null)
        {

        }

        static void myLogError(string file, int line, string str, UnityEngine.Object obj = null)
        {

        }

        static void myLogWarning(string file, int line, string str, UnityEngine.Object obj = null)
        {

        }

        public static void Log(params object[] args)
        {

        }


        public static void LogError(params object[] args)
        {

        }

        public static void LogError1(params object[] args)
        {

        }

        public static void LogWarning(params object[] args)
        {

        }

        public static void LogMethod(object msg = null)
        {

        }

        public static void Log0(params object[] args)
        {

        }

        public static void Log1(params object[] args)
        {

        }

        public static void Log2(params object[] args)
        {

        }

        public static void Log3(params object[] args)
        {

        }

        public static void Log4(params object[] args)
        {

        }
    }
}
