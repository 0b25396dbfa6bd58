/*
 * Android event logger that cleans an event name and sends it to Baidu statistics, DDUMeng and the
 * native singleton.
 */
using UnityEngine;

namespace RENLAVO
{
	class DDAndroidEvent : IDDEVENT
	{
		public DDAndroidEvent()
		{
		}
		public void LogEvent(string eventName)
		{
            // Dots become spaces and parentheses are dropped, so "Level.1(a)" becomes "Level 1a".
            // A null name becomes the text "null".
            if (eventName == null)
                eventName = "null";
            else
                eventName = eventName.Replace(".", " ").Replace("(", string.Empty).Replace(")", string.Empty);
            DDLog.Log(eventName);
			
			DDBaiduMTJ.LogEvent(eventName);
			DDUMeng.OnEvent(eventName);
            
				DDAndroidClass.GetInstance().Call("LogEvent", eventName);
		}
	}
}
