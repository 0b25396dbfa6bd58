// Stand-in for TalroDor.SharingSystem.VSSHARE, the share plug-in's component (on the "DDShare"
// prefab). The screenshot is taken for real at the end of the frame from the stand-in's blank
// screen; the share sheet is the phone's, so sharing prints what would be shared.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.SharingSystem
{
	public class VSSHARE : MonoBehaviour
	{
		public delegate void OnScreenshotTakenHandler(Texture2D screenshot);
		public static event OnScreenshotTakenHandler OnScreenshotTaken;

		/// <summary>What was shared, for the host and tests to read.</summary>
		public static readonly List<string> Shared = new List<string>();

		static VSSHARE sInstance;
		public GameObject spriteGO;

		public static VSSHARE shareInstance()
		{
			return sInstance;
		}

		void Awake()
		{
			sInstance = this;
		}

		void OnDestroy()
		{
			if (sInstance == this) sInstance = null;
		}

		public static void DOTakeScreenShot()
		{
			sInstance.StartCoroutine(sInstance.TakeScreenShot());
		}

		IEnumerator TakeScreenShot()
		{
			yield return new WaitForEndOfFrame();
			var tex = new Texture2D(Screen.width, Screen.height);
			tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			tex.Apply();
			if (spriteGO == null)
			{
				spriteGO = new GameObject("Screenshot", typeof(SpriteRenderer));
				spriteGO.transform.SetParent(transform, false);
			}
			spriteGO.GetComponent<SpriteRenderer>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			if (OnScreenshotTaken != null) OnScreenshotTaken(tex);
		}

		public static void DOShareScreenshot(string text, ShareType type)
		{
			Shared.Add(type + ": " + text);
			Debug.Log("[share " + type + "] screenshot with text: " + text);
		}
	}
}
