/*
 * Editor event logger that writes each event name to DDLog. After MyAwake, it also logs the name
 * of every scene that loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    /// <summary>
    /// 记录游戏时的日志
    /// </summary>
    public class DDStandaloneLog:IDDEVENT
    {
		private Dictionary<Scene, float> mSceneLoadTime = new Dictionary<Scene, float>();


		public void MyAwake()
		{
			DDLog.Log("MyAwake");
			// Each MyAwake call adds another handler, so calling it twice logs every scene twice.
			SceneManager.sceneLoaded += (newScene, mode)=>
			{
				LogEvent(newScene.name);
            }; 
        }

        public void LogEvent(string eventName)
        {
            DDLog.Log(eventName);
        }
        
    }

}
