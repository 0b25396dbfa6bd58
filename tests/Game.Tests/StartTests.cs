/*
 * Checks the boot scene and quitting. Booting twice must leave one DDShareComponents object in
 * DontDestroyOnLoad and one start-event call, and main must replace the boot scene at about three
 * seconds. On main, Escape asks a localized quit question, and only a yes answer moves the app to
 * the back.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZendaTra;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void BootKeepsSharedComponentsInitialisesOnceAndOpensMainAfterThreeSeconds()
		{
			Play.Boot();
			Play.Boot();
			Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "DDShareComponents" && t.gameObject.scene.name == "DontDestroyOnLoad");
			Assert.Equal(1, AndroidJavaObject.Calls.Count(c => c.EndsWith("LogEvent(Start Game)")));
			// At 2.9 seconds the boot scene is still on top. By 3.2 seconds main has replaced it.
			Engine.Run(2.9f);
			Assert.Equal("boot", Play.Top());
			Engine.Run(0.3f);
			Assert.Equal("main", Play.Top());
			Assert.Equal(1, SceneManager.sceneCount);
		}

		[Theory]
		[InlineData("en-US", "Want to quit this game?")]
		[InlineData("zh-CN", "您是需要退出游戏吗?")]
		public void EscapeAsksToQuitAndYesMovesTheAppToTheBack(string culture, string question)
		{
			Play.ToMain(culture);
			int before = AndroidJavaObject.Calls.Count(c => c.Contains("MoveUnityAppToBack"));
			Host.Key(KeyCode.Escape);
			Assert.Equal(question, Alert.Open.Last().Message);
			Host.Execute("answer no");
			// Answering no leaves the call count unchanged.
			Assert.Equal(before, AndroidJavaObject.Calls.Count(c => c.Contains("MoveUnityAppToBack")));
			Host.Key(KeyCode.Escape);
			Host.Execute("answer yes");
			Assert.Equal(before + 1, AndroidJavaObject.Calls.Count(c => c.Contains("MoveUnityAppToBack")));
			Assert.Equal("main", Play.Top());
		}
	}
}
