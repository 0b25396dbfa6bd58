/*
 * Hands out new GameObjects that survive scene loads by parenting them under one shared root
 * object. The root is created on first use and passed to DontDestroyOnLoad. It is created again if
 * Unity has destroyed it, because the null check uses Unity's equality, which treats destroyed
 * objects as null.
 */
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// DontDestroy下,设置为子物体
	/// </summary>
	class DDDontDestroy
	{
		private static GameObject _sInstance = null;
		private static GameObject sInstance {
			get {
				if (_sInstance == null) {
					_sInstance = new GameObject("DDDontDestroy");
					GameObject.DontDestroyOnLoad (_sInstance);
				}
				return _sInstance;
			}
		}
		public static GameObject NewDontDestroyGO(){
			var go = new GameObject ();
			go.transform.SetParent (sInstance.transform);
			return go;
		}
		public static GameObject NewDontDestroyGO(string name){
			var go = new GameObject (name);
			go.transform.SetParent (sInstance.transform);
			return go;
		}
	}

}
