/*
 * Reads named settings from the Android Java class com.dd.DDSettings and caches the class handle
 * in a static field. Values starting with "xxxxx" raise a message box but are still returned, and
 * any exception from the Java side shows a message and yields null.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace RENLAVO
{
    public class DDXmlSettings
    {
        static AndroidJavaClass ajc = null;
        public static string GetSetting(string elementName, bool warningMsg = true)
        {
            try
            {
                if (ajc == null)
                {
                    ajc = new AndroidJavaClass("com.dd.DDSettings");
                }
                string v = ajc.CallStatic<string>("getSetting", elementName);
                // A null result throws here and is handled by the catch below, which returns null.
                if (v.StartsWith("xxxxx"))
                {
                    string msg = "DDXmlSettings.GetSetting(" + elementName + ")没有赋值，value=" + v;
                    DDMsg.msgBox(msg);
                }
                return v;
            }
            catch (Exception)
            {
                DDMsg.msgBox("必须要有文件 Assets/StreamingAssets/DDSettings.xml, 并且节点也要有, elementName=" + elementName);
                return null;
            }
        }
    }
}
