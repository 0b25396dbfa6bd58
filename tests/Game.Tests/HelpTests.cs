using System;
using Example;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class HelpTests
	{
		static GamePref Pref { get { return GamePref.sInstance; } }
		static GameObject Find(string path) { return Host.Find(path); }

		/// <summary>The scenes the lessons finish into are other parts' work: an empty shell stands in where none is registered.</summary>
		static void Shells()
		{
			foreach (string name in new[] { "ClassicMode", "BoomScene", "EndlessMode", "TimeModeXuanGuan", "LClassicMode", "LBoomMode", "LEndlessMode", "EndLessModeXuanGuan" })
				if (!SceneManager.Table.ContainsKey(name)) SceneManager.Table[name] = () => { };
		}

		/// <summary>Boots to the main menu with the given saved values and today's sign-in dismissed.</summary>
		static void ToMain(Action prefs)
		{
			Play.Boot();
			prefs();
			Pref.sign未签到关闭时间 = DateTime.Now.Day;
			Engine.Run(3.5f);
			Shells();
		}

		[Theory]
		[InlineData("en-US", "Place the blocks in a horizontal line.\n         Now see what happen!")]
		[InlineData("zh-CN", "               将块放在水平线上。\n             现在看看会发生什么！")]
		public void HelpFromTheMainMenuShowsTheRowLessonAndBackGoesToMain(string culture, string text)
		{
			Play.ToMain(culture);
			Host.Execute("click Canvas/help");
			Engine.Run(1);
			Assert.Equal("help", Play.Top());
			Assert.Equal(text, Find("Canvas/Bg/text1").GetComponent<Text>().text);
			Assert.NotNull(Find("Canvas/Bg/row"));
			Assert.Null(Find("Canvas/Bg/col"));
			Assert.Equal(1, Pref.IsHelp是否是帮助模式);
			Host.Execute("click Canvas/back");
			Assert.Equal("main", Play.Top());
		}

		[Theory]
		[InlineData(9, "ClassicMode", 1)]
		[InlineData(2, "BoomScene", 2)]
		[InlineData(3, "EndlessMode", 3)]
		[InlineData(4, "TimeModeXuanGuan", 4)]
		[InlineData(5, "LClassicMode", 5)]
		[InlineData(6, "LBoomMode", 6)]
		[InlineData(7, "LEndlessMode", 7)]
		public void EnterGameLoadsTheChosenModesSceneAndSetsTheFirstTimeFlags(int mode, string scene, int playMode)
		{
			ToMain(() => { });
			Pref.GameMode游戏模式 = mode;
			DDLoadLevel.LoadRoot("help");
			Engine.Run(1);
			Host.Execute("click Canvas/enter");
			Engine.Run(3);
			Assert.Equal(scene, Play.Top());
			Assert.Equal(playMode, Pref.GameMode游戏模式);
			Assert.Equal(1, Pref.IsFristGame是否第一次游戏);
			Assert.Equal(1, Pref.Is第一次道具模式);
		}

		[Fact]
		public void AfterTheLessonASecondStartGoesStraightToTheGame()
		{
			ToMain(() => { });
			Host.Execute("click Canvas/juxing");
			Engine.Run(1);
			Host.Execute("click Canvas/ChoosePanel/classic");
			Assert.Equal("help", Play.Top());
			Engine.Run(1);
			Host.Execute("click Canvas/enter");
			Engine.Run(3);
			Assert.Equal("ClassicMode", Play.Top());
			DDLoadLevel.LoadRoot("main");
			Engine.Run(1);
			Host.Execute("click Canvas/juxing");
			Engine.Run(1);
			Host.Execute("click Canvas/ChoosePanel/classic");
			Assert.Equal("ClassicMode", Play.Top());
		}
	}
}
