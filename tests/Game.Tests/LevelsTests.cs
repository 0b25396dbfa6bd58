/*
 * Covers the rectangle board's level selects, its time and endless rounds, and the time result
 * screen. Open boots in a culture, registers no-op scenes for names not yet in SceneManager.Table,
 * applies the test's saved values and loads the scene as root. Round and Result build on Open to
 * reach a running time level or its result. GQ关卡 holds one type digit per level, and most tests
 * set the level strings before loading, then read them back or count board cells through Cells.
 */
using System;
using Example;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class LevelsTests
	{
		static GamePref Pref { get { return GamePref.sInstance; } }
		static GameObject Find(string path) { return Host.Find(path); }
		const string Page = "Canvas/Scroll View/Viewport/Content/Page";

		/// <summary>The rounds are the board's part: an empty shell stands in where none is registered.</summary>
		static void Shells()
		{
			// Adds a no-op loader only for names the table lacks, so an already registered scene
			// is kept.
			foreach (string name in new[] { "TimeMode", "EndlessMode", "help" })
				if (!SceneManager.Table.ContainsKey(name)) SceneManager.Table[name] = () => { };
		}

		/// <summary>Boots, lets the test set its saved values, then opens a scene as the game's root.</summary>
		static void Open(string scene, Action prefs, string culture = "en-US")
		{
			Play.Boot(culture);
			Shells();
			// Saved values go in after boot and before the scene loads, so the scene's start-up
			// reads them.
			prefs();
			DDLoadLevel.LoadRoot(scene);
			Engine.Run(0.5f);
			Assert.Equal(scene, Play.Top());
		}

		[Fact]
		public void TimeLevelsShowSixPagesUncoverTheUnlockedAndAClickPlaysTheLevel()
		{
			Open("TimeModeXuanGuan", () => { Pref.GQ总关卡 = 3; Pref.GQ图标 = "21"; Pref.GQ关卡 = "312"; });
			// Level 120's button sits on page 5, with pages counted from 0.
			Assert.Equal("120", Find(Page + "5/120/bg/Text").GetComponent<Text>().text);
			// With 3 levels unlocked, level 3 has no cover and level 4 has one, and a tap on that
			// cover does nothing.
			Assert.Null(Find(Page + "0/3/cover"));
			Assert.NotNull(Find(Page + "0/4/cover"));
			Host.Execute("click " + Page + "0/4/cover");
			Assert.Equal("TimeModeXuanGuan", Play.Top());
			Host.Execute("click " + Page + "0/2");
			Assert.Equal("TimeMode", Play.Top());
			Assert.Equal(2, Pref.GQ当前关卡);
			Assert.Equal(1, Pref.IsChongXin是否重新游戏);
			// Level 2 already has a type in "312", so the pick is marked as a replay and the type
			// string is kept.
			Assert.Equal("312", Pref.GQ关卡);
		}

		[Theory]
		[InlineData(1, "3", 0)]
		[InlineData(2, "3", 1)]
		[InlineData(2, "31", 1)]
		public void PickingALevelDrawsTheTypeOfANewOneAndMarksAReplay(int total, string types, int replay)
		{
			Open("TimeModeXuanGuan", () => { Pref.GQ总关卡 = total; Pref.GQ关卡 = types; });
			Host.Execute("click " + Page + "0/" + total);
			Assert.Equal("TimeMode", Play.Top());
			// Worked: (2, "3") grows the string to length 2 with a new digit 1 to 4 at index 1,
			// and it expects the replay flag 0 because the string was shorter than total; (2,
			// "31") keeps length 2 and expects 1.
			Assert.Equal(Math.Max(total, types.Length), Pref.GQ关卡.Length);
			Assert.InRange(int.Parse(Pref.GQ关卡.Substring(total - 1, 1)), 1, 4);
			Assert.Equal(types.Length < total ? 0 : replay, Pref.IsChongXin是否重新游戏);
		}

		[Theory]
		[InlineData("TimeModeXuanGuan", "010", 3, "210")]
		[InlineData("TimeModeXuanGuan", "12", 2, "10")]
		[InlineData("EndLessModeXuanGuan", "1212", 3, "120")]
		[InlineData("EndLessModeXuanGuan", "0101", 120, "0101")]
		public void TheLevelSelectNormalisesTheIconString(string scene, string icons, int total, string shown)
		{
			bool time = scene == "TimeModeXuanGuan";
			Open(scene, () =>
			{
				if (time) { Pref.GQ图标 = icons; Pref.GQ总关卡 = total; }
				else { Pref.NGQ图标 = icons; Pref.NGQ总关卡 = total; }
			});
			// Worked pairs: time "010" with 3 levels becomes "210" and "12" with 2 becomes "10";
			// endless "1212" with 3 becomes "120", while "0101" with 120 stays as it is.
			Assert.Equal(shown, time ? Pref.GQ图标 : Pref.NGQ图标);
		}

		[Fact]
		public void EndlessLevelsShowTheirResultAndOnlyPlayedAndNextLevelsPlay()
		{
			Open("EndLessModeXuanGuan", () => { Pref.NGQ总关卡 = 3; Pref.NGQ图标 = "12"; Pref.NGQ关卡 = "312"; });
			// With icons "12", level 1 shows one star and level 2 shows two; level 3, the newest,
			// shows its number and no star, and level 4 shows neither and ignores taps.
			Assert.NotNull(Find(Page + "0/1/1/star1"));
			Assert.Null(Find(Page + "0/1/1/star2"));
			Assert.NotNull(Find(Page + "0/2/2/star2"));
			Assert.Equal("3", Find(Page + "0/3/3/Text").GetComponent<Text>().text);
			Assert.Null(Find(Page + "0/3/3/star1"));
			Assert.Null(Find(Page + "0/4/4/Text"));
			Host.Execute("click " + Page + "0/4/4");
			Assert.Equal("EndLessModeXuanGuan", Play.Top());
			Host.Execute("click " + Page + "0/2/2");
			Assert.Equal("EndlessMode", Play.Top());
			Assert.Equal(2, Pref.NGQ当前关卡);
			Assert.Equal(1, Pref.NIsChongXin是否重新游戏);
		}

		/// <summary>A time level of the given type (GQ关卡 digit) opened from the select, past the target's intro.</summary>
		static TimeMode Round(int type)
		{
			// "1234" gives level k the type k, so clicking level type opens a level of that type.
			Open("TimeModeXuanGuan", () => { Pref.GQ关卡 = "1234"; Pref.GQ总关卡 = 4; Pref.GQ图标 = "222"; });
			Host.Execute("click " + Page + "0/" + type);
			Engine.Run(2.5f);
			Assert.Equal("TimeMode", Play.Top());
			return TimeMode.Instance;
		}

		/// <summary>
		/// Counts cells of the 10 by 10 board equal to kind; a negative row counts all rows, any
		/// other value counts only that row.
		/// </summary>
		static int Cells(int kind, int row = -1)
		{
			int n = 0;
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 10; j++)
					if (SetArray.Instance.dAarray[i, j] == kind && (row < 0 || row == i)) n++;
			return n;
		}

		[Theory]
		[InlineData(1, "120")]
		[InlineData(2, "130")]
		[InlineData(3, "140")]
		[InlineData(4, "125")]
		public void TheLevelTypeSetsTheTargetAndItsGimmicks(int type, string target)
		{
			TimeMode round = Round(type);
			Assert.Equal(target, Find("Canvas/Target/targetScore").GetComponent<Text>().text);
			// Type 1 starts with five cells of 4 and five of 3.
			if (type == 1) { Assert.Equal(5, Cells(4)); Assert.Equal(5, Cells(3)); return; }
			// Filling both diagonals with 1 sets 20 cells, since with ten columns j never equals 9
			// - j.
			if (type == 3) for (int j = 0; j < 10; j++) SetArray.Instance.dAarray[j, j] = SetArray.Instance.dAarray[j, 9 - j] = 1;
			Engine.Run(10.5f);
			// 10.5 s into the minute, the clock reads 50 s.
			Assert.Equal("TIME:00:50", round.timeText.text);
			if (type == 2)
			{
				// Row 7 gets between 1 and 10 cells of 3 or 4.
				Assert.InRange(Cells(3, 7) + Cells(4, 7), 1, 10);
				// with the ice row full, the clock goes on
				for (int j = 0; j < 10; j++) SetArray.Instance.dAarray[round.jaX, j] = 3;
				Engine.Run(10);
				Assert.Equal("TIME:00:40", round.timeText.text);
			}
			if (type == 4) Assert.InRange(Cells(3) + Cells(4), 1, 100);
			if (type != 3) return;
			// One or two of the diagonal cells become pickups holding 5, shown by an object named
			// +5s.
			Assert.InRange(Cells(5), 1, 2);
			GameObject pickup = GameObject.Find("+5s");
			Assert.NotNull(pickup);
			Engine.Run(32);
			Assert.True(pickup == null);
			// After 32 s the pickup object is gone, and the 20 diagonal cells all still hold 1 or
			// 5.
			Assert.Equal(20, Cells(1) + Cells(5));
		}

		[Fact]
		public void AClearedPickupAddsTimeAndFliesToTheClock()
		{
			TimeMode round = Round(3);
			for (int j = 0; j < 10; j++) SetArray.Instance.dAarray[j, j] = SetArray.Instance.dAarray[j, 9 - j] = 1;
			Engine.Run(10.5f);
			Transform pickup = GameObject.Find("+5s").transform;
			int timer = round.timer;
			// The slot name slotN gives the row as N / 10, so the whole row holding the pickup is
			// cleared.
			SetArray.Instance.mDes行消(int.Parse(pickup.parent.name.Substring(4)) / 10);
			// Clearing the pickup adds exactly addTime.
			Assert.Equal(timer + round.addTime, round.timer);
			Engine.Run(1.1f);
			// 1.1 s later the pickup has grown to scale 1.5 and reached the Time object's
			// position; the tuple compares both at once.
			Assert.Equal((1.5f, GameObject.Find("Time").transform.position), (pickup.localScale.x, pickup.position));
		}

		[Theory]
		[InlineData(26, true, 2)]
		[InlineData(25, true, 1)]
		[InlineData(2, true, 1)]
		[InlineData(1, true, 0)]
		[InlineData(1, false, 0)]
		public void TheCountdownWinsAtTheTargetAndLosesAtZero(int timer, bool reached, int won)
		{
			TimeMode round = Round(2);
			// Score 130 is the target of type 2.
			round.timer = timer;
			if (reached) SetArray.Instance.score = 130;
			// 1.5 s gives one tick, so the timer ends at timer - 1.
			Engine.Run(1.5f);
			Assert.Equal("gameoverjishi", Play.Top());
			// Worked: timer 26 with the target reached grades 2, timers 25 and 2 grade 1, and
			// timer 1 grades 0 with or without the target.
			Assert.Equal(won, Pref.GG过关);
			Assert.Equal(timer - 1, round.timer);
			Assert.Equal(1, Pref.IsDrag是否可以拖拽物体);
			// slot55's first child is active only when the timer started at 6 or less.
			Assert.Equal(timer <= 6, GameObject.Find("slot55").transform.GetChild(0).gameObject.activeSelf);
		}

		[Theory]
		[InlineData("en-US", "TimeMode", "Canvas/Target", "Target_en", "Canvas/Time", "TIME:01:00")]
		[InlineData("zh-CN", "TimeMode", "Canvas/Target", "Target_cn", "Canvas/Time", "01:00")]
		[InlineData("en-US", "EndlessMode", "Canvas/Target", "Target_en", null, null)]
		[InlineData("zh-CN", "EndlessMode", "Canvas/Target", "Target_cn", null, null)]
		[InlineData("en-US", "LTimeMode", "Canvas/Target", "Target_en", "Canvas/Time", "TIME:01:00")]
		[InlineData("zh-CN", "LEndlessMode", "Canvas/Target", "Target_cn", null, null)]
		[InlineData("en-US", "ClassicMode", "Canvas/Bg/Fraction", "Fraction_en", "Canvas/ModeTitle/mode", "ClassicMode")]
		[InlineData("zh-CN", "ClassicMode", "Canvas/Bg/Fraction", "Fraction_cn", "Canvas/ModeTitle/mode", "经典模式")]
		[InlineData("en-US", "BoomScene", "Canvas/Bg/Best", "Best_en", "Canvas/ModeTitle/mode", "BombMode")]
		[InlineData("zh-CN", "BoomScene", "Canvas/Bg/Best", "Best_cn", "Canvas/ModeTitle/mode", "炸弹模式")]
		[InlineData("en-US", "gameover", "GameOverCanvas/bgPanel/Title", "GameOverTitle_en", null, null)]
		[InlineData("zh-CN", "gameover", "GameOverCanvas/bgPanel/Best", "Best_cn", null, null)]
		public void TheRoundsShowTheirTextsInThePlayersLanguage(string culture, string scene, string label, string sprite, string textPath, string text)
		{
			// All four level strings are set to "2", and the hexagon flag is 1 only for scenes
			// whose names start with L.
			Open(scene, () => { Pref.GQ关卡 = Pref.NGQ关卡 = Pref.LGQ关卡 = Pref.LNGQ关卡 = "2"; Pref.JOrL判断矩形六边形 = scene[0] == 'L' ? 1 : 0; }, culture);
			Assert.Equal(sprite, Find(label).GetComponent<Image>().sprite.name);
			if (text != null) Assert.Equal(text, Find(textPath).GetComponent<Text>().text);
		}

		[Theory]
		[InlineData(1, "140", 5)]
		[InlineData(2, "150", 0)]
		[InlineData(3, "150", 0)]
		public void TheEndlessLevelTypeSetsTheTargetAndTheObstacles(int type, string target, int obstacles)
		{
			Open("EndLessModeXuanGuan", () => { Pref.NGQ关卡 = "123"; Pref.NGQ总关卡 = 3; Pref.NGQ图标 = "22"; });
			Host.Execute("click " + Page + "0/" + type + "/" + type);
			Engine.Run(0.5f);
			Assert.Equal("EndlessMode", Play.Top());
			// Type 1 targets 140 with five cells of 4 and five of 3; types 2 and 3 target 150 with
			// none.
			Assert.Equal(target, Find("Canvas/Target/targetScore").GetComponent<Text>().text);
			Assert.Equal("Target " + target, Find("Canvas/TargetPanel/targetText").GetComponent<Text>().text);
			Assert.Equal(obstacles, Cells(4));
			Assert.Equal(obstacles, Cells(3));
		}

		[Theory]
		[InlineData(139, 0)]
		[InlineData(140, 1)]
		[InlineData(170, 2)]
		public void AnEndlessRoundThatCannotGoOnShowsItsResultGradedByTheTarget(int score, int graded)
		{
			Open("EndLessModeXuanGuan", () => { Pref.GameMode游戏模式 = 3; Pref.NGQ关卡 = "123"; Pref.NGQ总关卡 = 3; Pref.NGQ图标 = "22"; });
			Host.Execute("click " + Page + "0/1/1");
			Engine.Run(0.5f);
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 10; j++) SetArray.Instance.dAarray[i, j] = 1;
			SetArray.Instance.score = score;
			// The board is full, so the target check followed by daojulose ends the round.
			SetArray.Instance.m达到分数();
			SetArray.Instance.daojulose();
			Engine.Run(1);
			Assert.Equal("Ngameover", Play.Top());
			// Worked: 139 grades 0, 140 (the target of type 1) grades 1 and 170 grades 2.
			Assert.Equal(graded, Pref.NGG过关);
			Assert.Equal(score.ToString(), Find("Canvas/score/currentScore").GetComponent<Text>().text);
			Assert.Equal("GameOver_en", Find("Canvas/lose/Title").GetComponent<Image>().sprite.name);
			Host.Execute("click Canvas/shop");
			Assert.Equal("shop", Play.Top());
		}

		/// <summary>A time round's end: the result pushed over the round with the outcome and the level's flags.</summary>
		static void Result(int won, string icons, int level, int total, int replay, string culture = "en-US")
		{
			// The round opens in mode 4 with "3123" before any result value is written.
			Open("TimeMode", () => { Pref.GameMode游戏模式 = 4; Pref.GQ关卡 = "3123"; Pref.SceneName = "TimeMode"; }, culture);
			// These values go in after TimeMode has loaded and before the result is pushed, so the
			// result screen reads them.
			Pref.GG过关 = won; Pref.GQ图标 = icons; Pref.GQ当前关卡 = level; Pref.GQ总关卡 = total; Pref.IsChongXin是否重新游戏 = replay;
			// Shown later as the "120" target on the result.
			Pref.TargetScore目标分 = 120;
			DDLoadLevel.PushScene("gameoverjishi");
			Engine.Run(1);
			Assert.Equal("gameoverjishi", Play.Top());
		}

		[Theory]
		[InlineData(2, "", 1, 1, 0, "2", 2, 2, "win2")]
		[InlineData(1, "2", 2, 2, 0, "21", 3, 3, "win1")]
		[InlineData(0, "2", 2, 2, 0, "20", 2, 2, "lose")]
		[InlineData(0, "20", 2, 2, 1, "20", 2, 2, "lose")]
		[InlineData(1, "20", 2, 2, 1, "21", 3, 3, "win1")]
		[InlineData(1, "22", 1, 3, 1, "22", 2, 3, "win1")]
		[InlineData(2, "21", 2, 3, 1, "22", 3, 3, "win2")]
		public void TheResultUpdatesTheIconStringAndUnlocksTheNextLevel(int won, string icons, int level, int total, int replay, string after, int nextLevel, int nextTotal, string panel)
		{
			Result(won, icons, level, total, replay);
			// Worked: a 2 on level 1 with "" gives "2" and unlocks level 2; a 0 on level 2 with
			// "2" appends 0 and keeps level 2; a replayed 2 on level 2 with "21" raises the digit
			// to give "22"; a replayed 1 on level 1 with "22" keeps "22" and moves to level 2
			// without raising the total.
			Assert.Equal(after, Pref.GQ图标);
			Assert.Equal(nextLevel, Pref.GQ当前关卡);
			Assert.Equal(nextTotal, Pref.GQ总关卡);
			// The panel for the outcome is the one moved to y 0.
			Assert.Equal(0, Find("Canvas/" + panel).transform.position.y, 2);
			Assert.Equal("120", Find("Canvas/targetScore").GetComponent<Text>().text);
		}

		[Theory]
		[InlineData("en-US", "GameOver_en", "Wonderful_en")]
		[InlineData("zh-CN", "GameOver_cn", "Wonderful_cn")]
		public void TheResultShowsItsTitlesInThePlayersLanguage(string culture, string lose, string win)
		{
			Result(1, "", 1, 1, 0, culture);
			Assert.Equal(lose, Find("Canvas/lose/Title").GetComponent<Image>().sprite.name);
			Assert.Equal(win, Find("Canvas/win1/Title").GetComponent<Image>().sprite.name);
		}

		[Theory]
		[InlineData(1, "again", "TimeMode", 1, 1)]
		[InlineData(1, "next", "TimeMode", 2, 0)]
		[InlineData(1, "close", "TimeMode", 2, 1)]
		[InlineData(1, "home", "main", 2, 0)]
		[InlineData(0, "again", "TimeMode", 1, 1)]
		public void TheResultButtonsRetryGoOnCloseAndGoHome(int won, string button, string scene, int level, int replay)
		{
			Result(won, "", 1, 1, 0);
			Host.Execute("click Canvas/" + (won == 0 ? "lose" : "win1") + "/" + button);
			Engine.Run(1);
			// Worked: again stays on level 1 as a replay, next moves to level 2 with the flag 0,
			// close returns to TimeMode on level 2 with the flag 1, and home goes to main.
			Assert.Equal(scene, Play.Top());
			Assert.Equal(level, Pref.GQ当前关卡);
			Assert.Equal(replay, Pref.IsChongXin是否重新游戏);
		}

		[Fact]
		public void ContinueByAdGivesFifteenSecondsAndTheRoundGoesOn()
		{
			TimeMode round = Round(2);
			// A timer of 1 runs out within the 1.5 s.
			round.timer = 1;
			Engine.Run(1.5f);
			Assert.Equal("gameoverjishi", Play.Top());
			Host.Execute("click Canvas/lose/continue");
			Engine.Run(2);
			Assert.Equal("TimeMode", Play.Top());
			// Continue sets 15 s, and the 2 s spent returning to the round do not count it down.
			Assert.Equal(15, round.timer);
			Engine.Run(1);
			Assert.Equal("TIME:00:14", round.timeText.text);
			// Dragging is enabled again, with the flag back at 0.
			Assert.Equal(0, Pref.IsDrag是否可以拖拽物体);
		}
	}
}
