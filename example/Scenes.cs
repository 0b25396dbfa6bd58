// The host's scene table and Resources table: for each scene name the code that creates its
// GameObjects, components, inspector references and button wiring (blank placeholder art), and the
// prefabs and assets that Resources.Load hands out.
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		public static void Register()
		{
			SceneManager.Table[Host.FirstScene] = BootScene;
			UnityEngine.Resources.Table["DDShareComponents"] = () => Engine.CreateAsset("DDShareComponents", go =>
			{
				new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule)).transform.SetParent(go.transform, false);
				new GameObject("ScreenShot", typeof(DDScreenShotNew)).transform.SetParent(go.transform, false);
			});
			UnityEngine.Resources.Table["DDShare"] = () => Engine.CreateAsset("DDShare", go => go.AddComponent<TalroDor.SharingSystem.VSSHARE>());
			RegisterMenus();
			RegisterBoard();
			RegisterLevels();
			// after the rectangle's levels: a scene both boards load by one name hands on to them
			RegisterHexagon();
			RegisterHelp();
			RegisterLibrary();
		}

		// each part of the game registers its scenes and resources in a file of its own
		static partial void RegisterMenus();
		static partial void RegisterBoard();
		static partial void RegisterHexagon();
		static partial void RegisterLevels();
		static partial void RegisterHelp();
		static partial void RegisterLibrary();

		/// <summary>The first scene: the splash with its progress bar, DDGlobalInitAI and WelveTiaAI.</summary>
		static void BootScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			Image splash = Image(canvas, "WelveTia", 0, 0, 720, 1280);
			Image bar = Image(canvas, "ProgressBar", 0, -400, 500, 30);
			bar.type = UnityEngine.UI.Image.Type.Filled;
			bar.fillAmount = 0;
			GlobalInit();
			var welcome = canvas.gameObject.AddComponent<WelveTiaAI>();
			welcome.mWelveTia = splash.transform;
			welcome.mProgressBar = bar.transform;
		}

		/// <summary>DDGlobalInitAI sits in every root scene, so the game can start from any of them and Escape works in each.</summary>
		internal static void GlobalInit()
		{
			new GameObject("DDGlobalInit").AddComponent<DDGlobalInitAI>();
		}
	}
}
