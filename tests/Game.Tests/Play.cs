// Test helpers: a fresh game through the example host, with an empty PlayerPrefs store.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Example;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	static class Play
	{
		/// <summary>Boots the game from the first scene with an empty store, under the given culture.</summary>
		public static void Boot(string culture = "en-US")
		{
			CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(culture);
			DDLang.SetLangType(DDLang.LangType.auto);
			string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			UnityEngine.Random.InitState(7);
			Host.Boot(dir, true);
			GamePref.sInstance.Init();
		}

		/// <summary>Boots and waits until the main menu is up.</summary>
		public static void ToMain(string culture = "en-US")
		{
			Boot(culture);
			Engine.Run(3.5f);
			Assert.Equal("main", Top());
		}

		public static string Top() { return SceneManager.GetSceneAt(SceneManager.sceneCount - 1).name; }
	}
}
