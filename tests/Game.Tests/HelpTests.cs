/*
 * Drives the rectangle board's help lessons through the test host's command strings, along with
 * the routes into and out of the help scene. ToMain boots, applies a test's saved values and lets
 * the main menu run. Lessons builds on it to open help and replay the scripted Moves, so each
 * lesson test starts where the earlier lessons left the board. Assertions read the live ten-column
 * board through Board and find scene objects by path. The theories check which game scene and mode
 * values the help's enter button leads to.
 */
using System;
using System.Linq;
using Example;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class HelpTests
	{
		static GamePref Pref { get { return GamePref.sInstance; } }
		static GameObject Find(string path) { return Host.Find(path); }

		/// <summary>Boots to the main menu with the given saved values and today's sign-in dismissed.</summary>
		static void ToMain(Action prefs)
		{
			Play.Boot();
			// The callback runs after Boot and before any frame is run, so the values it sets are
			// already present while the main menu's 3.5 s of frames play.
			prefs();
			// Stores today's day of the month (1 to 31) from the local clock.
			Pref.sign未签到关闭时间 = DateTime.Now.Day;
			Engine.Run(3.5f);
		}

		/// <summary>
		/// Read afresh on each access, so assertions see the board as it is after the last command;
		/// rows are ten cells wide and indexed [row, column].
		/// </summary>
		static int[,] Board { get { return SetArray.Instance.dAarray; } }
		/// <summary>
		/// Returns false at the first non-zero cell, so true means all ten cells of the row are 0.
		/// </summary>
		static bool Empty(int row) { for (int j = 0; j < 10; j++) if (Board[row, j] != 0) return false; return true; }

		/// <summary>The lessons' moves, in order: the row (1x3 into row 5), the column (3x1 into column 5), the rotate lesson's L turned once into the corner.</summary>
		static readonly string[][] Moves =
		{
			new[] { "drag Canvas/Bg/032 233 223", "wait 1.5" },
			new[] { "drag Canvas/Bg/032 233 403", "wait 1.5" },
			new[] { "click Canvas/Bg/132", "drag Canvas/Bg/132 -216 523", "wait 1.5" },
		};

		/// <summary>Opens help from the main menu (mode 9) and plays the first lessons.</summary>
		static void Lessons(int count)
		{
			ToMain(() => { });
			Host.Execute("click Canvas/help");
			Engine.Run(1.5f);
			// Replays the first count entries of Moves one command at a time; count 0 only opens
			// help, and any count above 3 runs past the end of Moves.
			for (int i = 0; i < count; i++) foreach (string line in Moves[i]) Host.Execute(line);
		}

		[Fact]
		public void RowLessonDealsItsPiecesAndClearingTheRowMovesToTheColumnLesson()
		{
			Lessons(0);
			// The row lesson leaves columns 4 to 6 of row 5 open, the three cells the 1x3 piece
			// fills.
			Assert.Equal(new[] { 1, 1, 1, 1, 0, 0, 0, 1, 1, 1 }, Enumerable.Range(0, 10).Select(j => Board[5, j]));
			Assert.NotNull(Find("Canvas/Bg/shouzhi手指1"));
			// A drag of another piece to a different spot must not be placed, so cell [0,5] stays
			// empty.
			Host.Execute("drag Canvas/Bg/111 34 423");
			Assert.Equal(0, Board[0, 5]);
			foreach (string line in Moves[0]) Host.Execute(line);
			// Completing row 5 clears it, and only column 5 is still filled afterwards.
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0 }, Enumerable.Range(0, 10).Select(j => Board[5, j]));
			// The second lesson's text replaces the first, and its piece 033 and the filled slot95
			// (row 9, column 5) appear.
			Assert.NotNull(Find("Canvas/Bg/text2"));
			Assert.Null(Find("Canvas/Bg/text1"));
			Assert.NotNull(Find("Canvas/Bg/SlotPanel/slot95/item"));
			Assert.NotNull(Find("Canvas/Bg/033"));
		}

		[Fact]
		public void ColumnThenRotateLessonTheLFitsOnlyOnceTurned()
		{
			Lessons(2);
			Assert.NotNull(Find("Canvas/Bg/rotateText"));
			// Dropping the L unturned leaves corner cell [1,0] empty.
			Host.Execute("drag Canvas/Bg/131 -216 473");
			Assert.Equal(0, Board[1, 0]);
			// Moves[2][0] is the click that turns the L; the hand and dashed outline appear after
			// it.
			Host.Execute(Moves[2][0]);
			Assert.NotNull(Find("Canvas/Bg/shouzhi手指旋转").GetComponent<HelpShouZhi>());
			Assert.NotNull(Find("Canvas/Bg/rotatexuxian1"));
			Host.Execute(Moves[2][1]);
			Engine.Run(1.5f);
			// After the turned L's drop and the wait, the corner cells and [0,9] at the far end of
			// row 0 are all 0, so the completed lines cleared.
			Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Board[0, 0], Board[0, 1], Board[1, 0], Board[0, 9] });
			Assert.NotNull(Find("Canvas/Bg/daojuText"));
			Assert.NotNull(Find("Canvas/Bg/SlotPanel/slot22/item"));
		}

		[Fact]
		public void PropLessonTheMultiClearOnTheMarkedCellClearsTheCrossAndFinishesIntoTheGame()
		{
			Lessons(3);
			Host.Execute("click Canvas/Bg/gam4/daojuDuo");
			Assert.NotNull(Find("Canvas/Bg/shouzhiDuo"));
			// The saved count of this prop is 0 here, yet the lesson still lets it be used.
			Assert.Equal(0, Pref.DaoJu多消道具);
			// slot22 is row 2, column 2 with ten cells to a row (22 = 2 * 10 + 2); the prop
			// empties all of row 2 and [4,2] in column 2, the cross through that cell.
			Host.Execute("click Canvas/Bg/SlotPanel/slot22/item");
			Assert.True(Empty(2));
			Assert.Equal(0, Board[4, 2]);
			Engine.Run(3);
			// After 3 s the lesson hands over to the classic game, with the mode set to 1 and both
			// first-time flags recorded.
			Assert.Equal("ClassicMode", Play.Top());
			Assert.Equal(1, Pref.GameMode游戏模式);
			Assert.Equal(1, Pref.IsFristGame是否第一次游戏);
			Assert.Equal(1, Pref.Is第一次道具模式);
		}

		[Fact]
		public void BombLessonBombsCountDownTheClearedRowsTakeTheirBombsAndTheLastExplodesIntoTheBombGame()
		{
			// The chained assignment sets both flags to 1, so picking bomb leads to the bomb
			// lesson.
			ToMain(() => Pref.IsFristGame是否第一次游戏 = Pref.Is第一次道具模式 = 1);
			Host.Execute("click Canvas/juxing");
			Engine.Run(1);
			Host.Execute("click Canvas/ChoosePanel/bomb");
			Engine.Run(0.1f);
			// Bomb counters start at 10, 5 and 2 on slots 2, 11 and 20, that is cells (0,2), (1,1)
			// and (2,0).
			Assert.Equal(new[] { "10", "5", "2" }, new[] { "slot2", "slot11", "slot20" }.Select(n => Find("Canvas/Bg/SlotPanel/" + n + "/Boom/Text").GetComponent<Text>().text));
			Host.Execute("drag Canvas/Bg/021 343 523");
			// The first drop completes lines and clears [0,0], [0,6] and [1,3].
			Assert.Equal(new[] { 0, 0, 0 }, new[] { Board[0, 0], Board[0, 6], Board[1, 3] });
			Assert.NotNull(Find("Canvas/Bg/shouzhi手指炸弹2"));
			// One move lowers the slot20 counter from 2 to 1.
			Assert.Equal("1", Find("Canvas/Bg/SlotPanel/slot20/Boom/Text").GetComponent<Text>().text);
			Host.Execute("drag Canvas/Bg/132 -86 463");
			// The second drop clears (1,1), the slot11 bomb's cell; 1.5 s later the round has
			// moved to BoomScene.
			Assert.Equal(0, Board[1, 1]);
			Engine.Run(1.5f);
			Assert.Equal("BoomScene", Play.Top());
			Assert.Equal(1, Pref.Is第一次爆炸模式);
			Assert.Equal(1, Pref.HelpMode帮助模式1);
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
			// The text is compared exactly, including its leading spaces and line break.
			Assert.Equal(text, Find("Canvas/Bg/text1").GetComponent<Text>().text);
			Assert.NotNull(Find("Canvas/Bg/row"));
			Assert.Null(Find("Canvas/Bg/col"));
			Assert.Equal(1, Pref.IsHelp是否是帮助模式);
			Host.Execute("click Canvas/back");
			// No frames run between the click and this check, so the return to main happens at
			// once.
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
			// The mode is set after booting and read when help opens directly as root; entering
			// rewrites it, so 9 becomes 1 with ClassicMode, while 2 to 7 keep their value.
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
			// The first classic start shows help, since no first-time flag is set yet.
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
			// Entering from help set the first-game flag, so the second classic pick opens
			// ClassicMode with no help in between.
			Assert.Equal("ClassicMode", Play.Top());
		}

		[Fact]
		public void PastTheFirstGameWithThePropLessonUnseenTheBombHelpEntersTheBombGame()
		{
			ToMain(() => { Pref.IsFristGame是否第一次游戏 = 1; Pref.Is第一次爆炸模式 = 1; });
			Host.Execute("click Canvas/juxing");
			Engine.Run(1);
			Host.Execute("click Canvas/ChoosePanel/bomb");
			// Only the prop-lesson flag is unset here, and picking bomb still routes through help;
			// enter then loads BoomScene.
			Assert.Equal("help", Play.Top());
			Engine.Run(1);
			Host.Execute("click Canvas/enter");
			Engine.Run(3);
			Assert.Equal("BoomScene", Play.Top());
		}
	}
}
