/*
 * Drives the menus through the host by booting with an empty store, setting saved GamePref values,
 * clicking objects by path and advancing engine time. Each test then checks the top scene, the
 * scene count, the saved values and the recorded Java calls. Most tests start from ToMain or
 * Quiet, which wait 3.5 seconds of engine time for the main menu. Quiet stores today in
 * sign未签到关闭时间, so the sign-in popup does not open by itself over the menu.
 */
using System;
using System.Linq;
using Example;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		static GamePref Pref { get { return GamePref.sInstance; } }
		/// <summary>
		/// Day-of-month values are compared with SignDay and sign未签到关闭时间.
		/// </summary>
		static int Today { get { return DateTime.Now.Day; } }
		/// <summary>
		/// On the first of a month this is the previous month's last day, such as 31. Consecutive
		/// days never share a day number, so it never equals Today.
		/// </summary>
		static int Yesterday { get { return DateTime.Now.AddDays(-1).Day; } }
		static GameObject Find(string path) { return Host.Find(path); }

		/// <summary>Boots, lets the test set its saved values, then waits for the main menu.</summary>
		static void ToMain(Action prefs, string culture = "en-US")
		{
			Play.Boot(culture);
			// Runs after Play.Boot has initialised GamePref and before the boot scene switches to
			// main at about three seconds, so these values are in place when the menu opens.
			prefs();
			Engine.Run(3.5f);
			Assert.Equal("main", Play.Top());
		}

		/// <summary>The main menu with today's sign-in dismissed, so that it does not pop up by itself.</summary>
		static void Quiet() { ToMain(() => Pref.sign未签到关闭时间 = Today); }

		/// <summary>
		/// Height 1280 expects juxing at y 60 and height 1440 expects 66.67. The check uses one
		/// decimal place of precision.
		/// </summary>
		[Theory]
		[InlineData("en-US", 1280, "get         ×1", "Title_en", 60)]
		[InlineData("zh-CN", 1440, "获得         ×1", "Title_cn", 66.67f)]
		public void MainShowsLocalizedTextsFadesButtonsInAndLaysOutByAspect(string culture, int height, string reward, string title, float y)
		{
			// The height is restored in finally, so later tests run at 1280 even if booting
			// throws.
			Screen.height = height;
			try { Play.ToMain(culture); }
			finally { Screen.height = 1280; }
			Assert.Equal(reward, Find("Canvas/rewards/day1").GetComponent<Text>().text);
			Assert.Equal(title, Find("Canvas/Title").GetComponent<Image>().sprite.name);
			Assert.Equal(y, Find("Canvas/juxing").transform.localPosition.y, 1);
			// The help button starts transparent and is fully opaque after three more seconds.
			Assert.Equal(0, Find("Canvas/help").GetComponent<Image>().color.a);
			Engine.Run(3);
			Assert.Equal(1, Find("Canvas/help").GetComponent<Image>().color.a);
			Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("BannerAdShow(True)"));
		}

		/// <summary>
		/// Each popup opens on top of main, making two scenes. A press on help while the popup is
		/// open must leave that popup on top.
		/// </summary>
		[Theory]
		[InlineData("DontDestroy/signBtn", "signin")]
		[InlineData("Canvas/juxing", "juxingxuanguan")]
		[InlineData("Canvas/liubian", "liubianxingxuanguan")]
		[InlineData("Canvas/shop", "shop")]
		[InlineData("Canvas/help", "help")]
		public void MainButtonsOpenTheirSceneAndTheClickLockRefusesASecondPress(string button, string scene)
		{
			Play.ToMain();
			Host.Execute("click " + button);
			Assert.Equal(scene, Play.Top());
			// Help is itself the second button, so its row stops after checking mode 9.
			if (scene == "help") { Assert.Equal(9, Pref.GameMode游戏模式); return; }
			Host.Execute("click Canvas/help");
			Assert.Equal(scene, Play.Top());
			Assert.Equal(2, SceneManager.sceneCount);
		}

		[Theory]
		[InlineData("DontDestroy/signBtn", "Canvas/SignPanel/close")]
		[InlineData("Canvas/juxing", "Canvas/ChoosePanel/close")]
		[InlineData("Canvas/liubian", "Canvas/ChoosePanel/close")]
		[InlineData("Canvas/shop", "Canvas/ShopPanel/close")]
		public void PopupsSlideInAndClosingOnePopsItAndUnlocksTheMenu(string open, string close)
		{
			// Quiet keeps the automatic sign-in popup from opening over the menu.
			Quiet();
			Host.Execute("click " + open);
			Engine.Run(1);
			// After one second, the panel holding the close button has slid to within 0.1 of the
			// origin.
			Assert.InRange(Find(close).transform.parent.position.magnitude, 0, 0.1f);
			Host.Execute("click " + close);
			Engine.Run(1);
			Assert.Equal(1, SceneManager.sceneCount);
			// Shop opening after the close shows the click lock was released.
			Host.Execute("click Canvas/shop");
			Assert.Equal("shop", Play.Top());
		}

		[Fact]
		public void RandomLevelRoutesEachModeToItsSceneAndTheFirstTimeThroughHelp()
		{
			// Both arrays are indexed by mode, so index 0 is null. afterHelp holds the SceneName
			// that help should lead to for modes 1 to 4.
			string[] direct = { null, "ClassicMode", "BoomScene", "EndLessModeXuanGuan", "TimeModeXuanGuan", "LClassicMode", "LBoomMode", "EndLessModeXuanGuan", "TimeModeXuanGuan" };
			string[] afterHelp = { null, "ClassicMode", "BoomScene", "EndLessModeXuanGuan", "TimeMode" };
			Play.ToMain();
			var seen = new bool[9, 2];
			// Even seeds give first = 0 and odd seeds give first = 1. The 120 seeds must reach
			// every mode in both states.
			for (int seed = 0; seed < 120; seed++)
			{
				int first = seed % 2;
				// first = 1 stores 0 in all four flags, the first-time case. first = 0 stores 1.
				Pref.IsFristGame是否第一次游戏 = Pref.Is第一次道具模式 = Pref.HelpMode帮助模式1 = Pref.HelpMode帮助模式2 = 1 - first;
				// Main is reloaded alone before each click, so the previous iteration's scene is
				// gone.
				DDLoadLevel.LoadRoot("main");
				Engine.Run(0.1f);
				// Seeding just before the click makes the chosen mode repeatable. Seed 3, for
				// example, is a first-time run.
				UnityEngine.Random.InitState(seed);
				Host.Execute("click Canvas/random");
				int mode = Pref.GameMode游戏模式;
				// Only first-time runs of modes 1 to 4 go through help. Modes 5 to 8 load directly
				// even the first time.
				bool help = first == 1 && mode <= 4;
				Assert.Equal(help ? "help" : direct[mode], Play.Top());
				if (help) Assert.Equal(afterHelp[mode], Pref.SceneName);
				Assert.Equal(mode > 4 ? 1 : 0, Pref.JOrL判断矩形六边形);
				seen[mode, first] = true;
			}
			for (int mode = 1; mode <= 8; mode++) Assert.True(seen[mode, 0] && seen[mode, 1], "mode " + mode);
		}

		[Theory]
		[InlineData(1)]
		[InlineData(0)]
		public void MusicButtonsSwapIconsAndTurnSoundAndMusicOnAndOff(int saved)
		{
			// Sound and music are forced on, so the saved value 0 must switch them off when the
			// menu starts.
			ToMain(() => { Pref.MusicOff音乐开关 = saved; DDPool.SetAudioEnabled(true); DDPool.SetMusicEnabled(true); });
			Assert.Equal(saved == 1, Find("Canvas/musicOn") != null);
			// With saved 0, both must be off. With saved 1, at least one is on.
			Assert.Equal(saved == 1, DDPool.GetAudioEnabled() || DDPool.GetMusicEnabled());
			if (saved == 1)
			{
				Host.Execute("click Canvas/musicOn");
				Assert.Equal(0, Pref.MusicOff音乐开关);
				Assert.False(DDPool.GetAudioEnabled() || DDPool.GetMusicEnabled());
				Assert.Null(Find("Canvas/musicOn"));
			}
			// Both rows end by turning music on from the off state.
			Host.Execute("click Canvas/musicOff");
			Assert.Equal(1, Pref.MusicOff音乐开关);
			Assert.True(DDPool.GetAudioEnabled() && DDPool.GetMusicEnabled());
			Assert.Null(Find("Canvas/musicOff"));
			Assert.NotNull(DDPool.sGlobalMusic);
		}

		[Theory]
		[InlineData(false, false, "signin")]
		[InlineData(true, false, "main")]
		[InlineData(false, true, "main")]
		public void SignInOpensByItselfTwoSecondsAfterMainUnlessSignedOrDismissedToday(bool signed, bool dismissed, string top)
		{
			ToMain(() => { Pref.SignDay = signed ? Today : Yesterday; Pref.sign未签到关闭时间 = dismissed ? Today : 0; });
			// ToMain already ran 3.5 seconds. At 1.5 more the menu is still alone, and by 2.1 more
			// the popup has opened unless it is held back by a saved value.
			Engine.Run(1.5f);
			Assert.Equal("main", Play.Top());
			Engine.Run(0.6f);
			Assert.Equal(top, Play.Top());
		}

		/// <summary>Opens sign-in with DayNum and SignDay saved, presses every day button and closes.</summary>
		[Theory]
		[InlineData(8, 0, 1)]
		[InlineData(2, -1, 2)]
		[InlineData(5, -1, 5)]
		[InlineData(7, -1, 7)]
		[InlineData(0, -1, 1)]
		[InlineData(4, 1, 0)]
		[InlineData(0, 1, 0)]
		public void SignInClaimsOnlyTheDayWhoseGateIsOpenOnceADay(int dayNum, int signDay, int claimed)
		{
			// signDay 0 stores 0, a negative value stores Yesterday and a positive one stores
			// Today. Dismissing today keeps the popup from opening by itself.
			ToMain(() => { Pref.DayNum = dayNum; Pref.SignDay = signDay == 0 ? 0 : signDay < 0 ? Yesterday : Today; Pref.sign未签到关闭时间 = Today; });
			Host.Execute("click DontDestroy/signBtn");
			Engine.Run(1);
			// All seven days are pressed, so the test fails if more than one gate is open. Rows
			// with dayNum 8 or 0 claim day 1, and the row saved as signed today claims none.
			for (int k = 1; k <= 7; k++) Host.Execute("click Canvas/SignPanel/day" + k);
			if (claimed == 0) Assert.Equal(dayNum, Pref.DayNum);
			else
			{
				Assert.NotNull(Find("Canvas/SignPanel/signed" + claimed));
				Assert.Equal(Today, Pref.SignDay);
				// DayNum moves to the next day and wraps to 0 at 8. Claiming 2 stores 3, and
				// claiming 7 stores 0.
				Assert.Equal((claimed + 1) % 8 == 0 ? 0 : claimed + 1, Pref.DayNum);
				// Odd days grant DaoJu单消道具 and even days grant DaoJu多消道具.
				Assert.Equal(claimed % 2, Pref.DaoJu单消道具);
				Assert.Equal(1 - claimed % 2, Pref.DaoJu多消道具);
				Assert.NotNull(Find("DontDestroy/signBtn1"));
				Assert.Null(Find("DontDestroy/signBtn"));
			}
			Assert.Equal(claimed == 0 ? 0 : 1, Pref.DaoJu单消道具 + Pref.DaoJu多消道具);
			// Cleared so the next check shows that closing stores today.
			Pref.sign未签到关闭时间 = 0;
			Host.Execute("click Canvas/SignPanel/close");
			Engine.Run(1);
			Assert.Equal(Today, Pref.sign未签到关闭时间);
			Assert.Equal("main", Play.Top());
		}

		[Theory]
		[InlineData("en-US", 0, "Sign in")]
		[InlineData("zh-CN", 0, "签到")]
		[InlineData("en-US", -1, "Sign in")]
		[InlineData("en-US", 1, null)]
		public void SignInTimeCountsDownToMidnightOnceSignedElseShowsTheLabel(string culture, int signDay, string label)
		{
			// Labels are shown when the user has not signed today, in either culture. Signing
			// today shows a countdown.
			ToMain(() => Pref.SignDay = signDay == 0 ? 0 : signDay < 0 ? Yesterday : Today, culture);
			string text = Find("Canvas/SignTime/SignInTime/Text").GetComponent<Text>().text;
			if (label != null) Assert.Equal(label, text);
			else
			{
				TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
				// The countdown is hh:mm:ss wrapped in a colour tag.
				Assert.Matches(@"^<color=#add8e6ff>\d\d:\d\d:\d\d</color>$", text);
				// The opening tag is 17 characters long, so the time starts at index 17. The
				// window allows for time passing between the label update and this check.
				Assert.InRange(TimeSpan.Parse(text.Substring(17, 8)), left - TimeSpan.FromSeconds(10), left + TimeSpan.FromSeconds(2));
				Assert.NotNull(Find("Canvas/SignTime/clock"));
			}
		}

		[Theory]
		[InlineData("juxing", "classic", true, "help", "ClassicMode", 1)]
		[InlineData("juxing", "bomb", true, "help", "BoomScene", 2)]
		[InlineData("juxing", "rotate", true, "help", "EndLessModeXuanGuan", 3)]
		[InlineData("juxing", "time", true, "help", "TimeMode", 4)]
		[InlineData("juxing", "classic", false, "ClassicMode", "ClassicMode", 1)]
		[InlineData("juxing", "bomb", false, "BoomScene", "BoomScene", 2)]
		[InlineData("juxing", "rotate", false, "EndLessModeXuanGuan", "main", 3)]
		[InlineData("juxing", "time", false, "TimeModeXuanGuan", "main", 4)]
		[InlineData("liubian", "classic", true, "LClassicMode1", "main", 5)]
		[InlineData("liubian", "bomb", true, "LBoomMode", "main", 6)]
		[InlineData("liubian", "rotate", true, "EndLessModeXuanGuan", "main", 7)]
		[InlineData("liubian", "time", true, "TimeModeXuanGuan", "main", 8)]
		public void ModePickersSetTheModeAndBoardAndLoadTheModesScene(string picker, string button, bool first, string scene, string sceneName, int mode)
		{
			// first = true stores 0 in the three flags, the first-time case.
			ToMain(() => Pref.IsFristGame是否第一次游戏 = Pref.Is第一次道具模式 = Pref.HelpMode帮助模式1 = first ? 0 : 1);
			Host.Execute("click Canvas/" + picker);
			Engine.Run(1);
			Host.Execute("click Canvas/ChoosePanel/" + button);
			// sceneName is checked only in help rows, where it is the scene that help leads to.
			Assert.Equal(scene, Play.Top());
			// One scene means the mode's scene replaced main and the picker.
			Assert.Equal(1, SceneManager.sceneCount);
			Assert.Equal(mode, Pref.GameMode游戏模式);
			// Hexagon modes 5 to 8 store 1 here and rectangle modes store 0.
			Assert.Equal(mode > 4 ? 1 : 0, Pref.JOrL判断矩形六边形);
			if (scene == "help") Assert.Equal(sceneName, Pref.SceneName);
		}

		[Theory]
		[InlineData("jiage1", 0, 0, null)]
		[InlineData("jiage2", 0, 0, null)]
		[InlineData("ad1", 1, 0, "get3(Clone)")]
		[InlineData("ad2", 0, 1, "get4(Clone)")]
		public void ShopPurchasesStayUnpaidAndAdsGrantOnePropWithAFlyIn(string button, int dan, int duo, string flyIn)
		{
			Quiet();
			Host.Execute("click Canvas/shop");
			Engine.Run(1);
			Host.Execute("click Canvas/ShopPanel/Panel/" + button);
			Engine.Run(0.5f);
			Assert.Equal(dan, Pref.DaoJu单消道具);
			Assert.Equal(duo, Pref.DaoJu多消道具);
			// Takes the first ShopPanel child whose name starts with get, or null if there is
			// none. The price buttons leave no such child.
			Assert.Equal(flyIn, Find("Canvas/ShopPanel").transform.Cast<Transform>().Select(t => t.name).FirstOrDefault(n => n.StartsWith("get")));
		}

		/// <summary>The hexagon classic game with its pause button (LPauseBtn), pressed.</summary>
		static void Paused()
		{
			Play.ToMain();
			// Loaded as the only scene, replacing main, then stepped once so it starts before the
			// pause press.
			DDLoadLevel.LoadRoot("LClassicMode");
			Engine.Step();
			Host.Execute("click Canvas/Pause");
			Engine.Run(1);
			Assert.Equal("pause", Play.Top());
			Assert.Equal(1, Pref.TimePause);
			Assert.False(LSetArray.Instance.isClick);
		}

		[Theory]
		[InlineData("resume", "LClassicMode")]
		[InlineData("restart", "LClassicMode")]
		[InlineData("home", "main")]
		public void PauseResumesRestartsOrGoesHome(string button, string top)
		{
			Paused();
			// Captured before the press. Comparing with null uses UnityEngine.Object's equality,
			// which treats a destroyed object as null. Restart therefore passes only if the old
			// board was destroyed, even though the scene keeps its name.
			GameObject board = GameObject.Find("Bg");
			Host.Execute("click Canvas/PausePanel/" + button);
			Engine.Run(0.5f);
			Assert.Equal(top, Play.Top());
			Assert.Equal(1, SceneManager.sceneCount);
			Assert.Equal(button == "resume", board != null);
			if (button == "resume") Assert.Equal(0, Pref.TimePause);
		}

		[Fact]
		public void PauseMusicTogglesAndShareShares()
		{
			Paused();
			Host.Execute("click Canvas/PausePanel/musicOn");
			Assert.Equal(0, Pref.MusicOff音乐开关);
			Assert.False(DDPool.GetAudioEnabled());
			Host.Execute("click Canvas/PausePanel/musicOff");
			Assert.Equal(1, Pref.MusicOff音乐开关);
			Assert.True(DDPool.GetAudioEnabled());
			Assert.NotNull(Find("Canvas/PausePanel/musicOn"));
			// Only calls made after this count are checked against the share event.
			int before = AndroidJavaObject.Calls.Count;
			Host.Execute("click Canvas/PausePanel/share");
			Engine.Run(0.5f);
			Assert.Equal(1, LibraryTests.JavaCalls("LogEvent(share btn)", before));
		}
	}
}
