// The hexagon board (LSetArray, LSlotPanel, LRandomItem) and its modes, through the host's scenes and pointer.
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class HexagonTests
	{
		/// <summary>
		/// dAarray is 13 rows by 25 columns, and score is the running score the tests compare.
		/// </summary>
		static LSetArray Board { get { return LSetArray.Instance; } }

		/// <summary>From "main" into a hexagon scene with the picker's settings.</summary>
		static void Hex(string scene, int mode)
		{
			Play.ToMain();
			// Mode and board shape are set after reaching main and before the scene loads, so the
			// hexagon scene reads them when it starts.
			GamePref.sInstance.GameMode游戏模式 = mode;
			GamePref.sInstance.JOrL判断矩形六边形 = 1;
			SceneManager.LoadScene(scene);
			// One step runs the scene's start-up, then half a second lets it settle before any
			// piece is touched.
			Engine.Step();
			Engine.Run(0.5f);
		}

		/// <summary>Replaces the tray with the given shapes of LRandomItem (0 = one cell, 1 = two in a row, 4 = three in a row).</summary>
		static void Deal(params int[] shapes)
		{
			// Object.Destroy only takes effect at the end of the frame, so the Step below is
			// needed before new items are made.
			foreach (LItem item in Object.FindObjectsOfType<LItem>()) Object.Destroy(item.gameObject);
			// Clearing all three tray arrays makes the panel treat every tray slot as empty.
			LSlotPanel.Instance.array1 = LSlotPanel.Instance.array2 = LSlotPanel.Instance.array3 = null;
			Engine.Step();
			// Shape i goes to tray slot i, so Deal(0, 1, 1) puts a single cell in slot 0 and two
			// in a row in slots 1 and 2.
			for (int i = 0; i < shapes.Length; i++) LRandomItem.Instance.SetRandomItem(shapes[i], i);
			Engine.Step();
		}

		/// <summary>
		/// Tray cells are named with their tray digit first, and '0' + tray turns tray 2 into '2';
		/// First throws when no cell of that tray exists.
		/// </summary>
		static GameObject Cell(int tray) { return Object.FindObjectsOfType<LItem>().First(i => i.name[0] == '0' + tray).gameObject; }
		/// <summary>
		/// Columns are 27.5 apart and rows 48 apart. For example Slot(6, 12) = (-330 + 330, 350 -
		/// 288) = (0, 62) and Slot(6, 0) = (-330, 62).
		/// </summary>
		static Vector2 Slot(int row, int col) { return new Vector2(-330 + 27.5f * col, 350 - 48 * row); }
		/// <summary>
		/// Slots are numbered row * 25 + col, so (6, 12) is slot162; the result is null when that
		/// slot has no child named item.
		/// </summary>
		static GameObject Placed(int row, int col) { return GameObject.Find("slot" + (row * 25 + col)).transform.Find("item")?.gameObject; }

		/// <summary>Drags a tray cell so that it lands at canvas point to (it is lifted by the tray offset and 200 up while dragged).</summary>
		static void DropAt(GameObject cell, Vector2 to)
		{
			Vector2 p = cell.GetComponent<RectTransform>().anchoredPosition;
			// Tray centres sit at x -199, 0 and 199 for trays 0, 1 and 2, all at y -372.
			Vector2 centre = new Vector2(-199 + 199 * (cell.name[0] - '0'), -372);
			// Worked: a tray 0 cell at p = (0, 0) dropped at Slot(6, 12) = (0, 62) gives d = (0,
			// 62) + (-199, -372) - (0, 200) = (-199, -510).
			Vector2 d = to - 2 * p + centre - new Vector2(0, 200);
			Pointer.Drag(cell, d.x, d.y);
		}

		static void Fill(int value, params int[] except)
		{
			// Cells holding 12 are never written; except holds flat indices i * 25 + j, so except
			// 162 keeps (6, 12) as it was.
			for (int i = 0; i < 13; i++)
				for (int j = 0; j < 25; j++)
					if (Board.dAarray[i, j] != 12 && !except.Contains(i * 25 + j)) Board.dAarray[i, j] = value;
		}

		[Fact]
		public void TrayPiecesDropOnFreeCellsSnapBackElsewhereAndTurnOnTap()
		{
			Hex("LClassicMode1", 5);
			// Each of trays 0, 1 and 2 holds at least one cell once the scene has started.
			Assert.Equal(3, new[] { "0", "1", "2" }.Count(t => Object.FindObjectsOfType<LItem>().Any(i => i.name.StartsWith(t))));
			GameObject cell = Cell(0);
			// The score gained by the drop equals the dropped piece's aTwo value.
			int cells = cell.GetComponent<LItem>().aTwo;
			DropAt(cell, Slot(6, 12));
			Assert.Equal(1, Board.dAarray[6, 12]);
			Assert.NotNull(Placed(6, 12));
			Assert.Equal(cells, Board.score);
			Assert.Equal(cells.ToString(), GameObject.Find("Score").GetComponent<Text>().text);
			// Placing tray 0's piece empties array1.
			Assert.Null(LSlotPanel.Instance.array1);

			GameObject other = Cell(1);
			Vector2 home = other.GetComponent<RectTransform>().anchoredPosition;
			// A drag straight down by 300 lands on no cell, so the piece snaps back and the score
			// does not change.
			Pointer.Drag(other, 0, -300);
			Assert.Equal(home, other.GetComponent<RectTransform>().anchoredPosition);
			Assert.Equal(cells, Board.score);

			Deal(0, 1, 1);
			// just left of the first column, the taken cell there is not covered
			Board.dAarray[6, 0] = 1;
			DropAt(Cell(0), Slot(6, 0) + new Vector2(-20, 0));
			Assert.Equal(cells, Board.score);
			GameObject turned = Cell(2);
			// Positions are measured from tray 2's centre (199, -372); a tap turns the piece so
			// each cell's offset swings by about 60 degrees.
			Vector2 before = turned.GetComponent<RectTransform>().anchoredPosition - new Vector2(199, -372);
			Pointer.Click(turned);
			Vector2 after = turned.GetComponent<RectTransform>().anchoredPosition - new Vector2(199, -372);
			Assert.InRange(Vector2.Angle(before, after), 59, 61);
		}

		[Theory]
		[InlineData(14, 20, 6, 12)]
		[InlineData(-14, -20, 6, 12)]
		[InlineData(-10, 0, 6, 0)]
		public void ADropLandsOnTheNearestCell(float dx, float dy, int row, int col)
		{
			Hex("LClassicMode", 5);
			Deal(0, 0, 0);
			// Drops off-centre by up to (14, 20) from (6, 12), or 10 left of an empty column 0,
			// still snap to that cell.
			DropAt(Cell(0), Slot(row, col) + new Vector2(dx, dy));
			Assert.Equal(1, Board.dAarray[row, col]);
			Assert.NotNull(Placed(row, col));
		}

		[Theory]
		[InlineData(0, 2)]
		[InlineData(1, -1)]
		[InlineData(1, 1)]
		public void AFullLineClearsInEachDirectionWithScore(int dr, int dc)
		{
			Hex("LClassicMode", 5);
			// The line runs k = -6 to 6 through (6, 12) in steps of (dr, dc), 13 cells each: (0,
			// 2) gives row 6, columns 0, 2, ..., 24; (1, 1) gives rows 0 to 12 with columns 6 to
			// 18; (1, -1) gives rows 0 to 12 with columns 18 down to 6.
			var line = Enumerable.Range(-6, 13).Select(k => (6 + k * dr) * 25 + 12 + k * dc).ToArray();
			foreach (int n in line.Skip(1)) Board.dAarray[n / 25, n % 25] = 1;
			// With line[0] still empty, the check clears nothing and scores nothing.
			Board.mDes(Vector3.zero, 1, 0);
			Assert.Equal(0, Board.score);
			Assert.All(line.Skip(1), n => Assert.Equal(1, Board.dAarray[n / 25, n % 25]));
			Board.dAarray[line[0] / 25, line[0] % 25] = 1;
			Board.mDes(Vector3.zero, 1, 0);
			Assert.All(line, n => Assert.Equal(0, Board.dAarray[n / 25, n % 25]));
			// Filling line[0] completes all 13 cells, and the single clear scores 13, which is
			// also stored as the saved current score.
			Assert.Equal(13, Board.score);
			Assert.Equal(13, GamePref.sInstance.CurrentScore当前分数);
		}

		[Theory]
		[InlineData(0, new int[0], false)]
		[InlineData(4, new[] { 188, 236 }, false)]
		[InlineData(4, new int[0], true)]
		public void TheRoundIsLostWhenNoTrayPieceFitsInAnyTurn(int shape, int[] free, bool lost)
		{
			Hex("LClassicMode", 5);
			Deal(0, shape);
			// a third of the cells stay empty, no two side by side, one in every line, so the one-cell piece clears nothing
			Fill(1, Enumerable.Range(0, 325).Where(n => ((n % 25 - n / 25) / 2 - n / 25 + 30) % 3 == 0).Concat(free).ToArray());
			DropAt(Cell(0), Slot(6, 12));
			// Shape 0 fits any empty cell and shape 4 fits once 188 and 236 are free, so only
			// shape 4 with no extra cells ends the round, and the drag flag then reads 1.
			Assert.Equal(lost ? "gameover" : "LClassicMode", Play.Top());
			Assert.Equal(lost ? 1 : 0, GamePref.sInstance.IsDrag是否可以拖拽物体);
		}

		[Fact]
		public void BombsCountDownEachMoveAndEndTheRoundAtZero()
		{
			Hex("LBoomMode", 6);
			Deal(0, 0, 0);
			DropAt(Cell(0), Slot(6, 12));
			BoomItem bomb = Object.FindObjectOfType<BoomItem>();
			// The first drop spawns one bomb whose counter shows 10; its slot name slotN gives the
			// cell, which holds 2.
			Assert.Equal("10", bomb.transform.GetChild(1).GetComponent<Text>().text);
			int at = int.Parse(bomb.transform.parent.name.Substring(4));
			Assert.Equal(2, Board.dAarray[at / 25, at % 25]);
			// Setting the counter to 2 makes the next two moves bring it to 1 and then 0.
			bomb.index = 2;
			// The drop avoids the bomb's own cell: column 16 when the bomb is at slot160 (6, 10),
			// otherwise column 10.
			DropAt(Cell(1), Slot(6, at == 160 ? 16 : 10));
			Assert.Equal("1", bomb.transform.GetChild(1).GetComponent<Text>().text);
			// Likewise, column 14 when the bomb is at slot210 (8, 10).
			DropAt(Cell(2), Slot(8, at == 210 ? 14 : 10));
			Engine.Run(3);
			Assert.Equal(1, GamePref.sInstance.IsDrag是否可以拖拽物体);
			Assert.Equal("gameover", Play.Top());
		}

		[Fact]
		public void ASingleClearOnABombClearsIt()
		{
			Hex("LBoomMode", 6);
			GamePref.sInstance.DaoJu单消道具 = 1;
			Deal(0, 0, 0);
			DropAt(Cell(0), Slot(6, 12));
			BoomItem bomb = Object.FindObjectOfType<BoomItem>();
			int at = int.Parse(bomb.transform.parent.name.Substring(4));
			Host.Execute("click Canvas/DaoJuDan");
			Host.Execute("click Canvas/Bg/SlotPanel/slot" + at + "/Boom");
			Engine.Run(2.5f);
			// Unity's overloaded == reports a destroyed object as null.
			Assert.True(bomb == null);
			// The one prop in stock is used up, the cell is emptied and the board leaves its tap
			// mode.
			Assert.Equal((0, 0, false), (Board.dAarray[at / 25, at % 25], GamePref.sInstance.DaoJu单消道具, Board.isClick));
		}

		[Theory]
		[InlineData("DaoJuDan", new[] { 164, 138 })]
		[InlineData("DaoJuDuo", new int[0])]
		[InlineData("DaoJuFan", new[] { 138 })]
		public void PropsClearTheTappedCellOrItsLinesAndTheirCountsFall(string button, int[] kept)
		{
			Hex("LClassicMode", 5);
			GamePref.sInstance.DaoJu单消道具 = 2;
			GamePref.sInstance.DaoJu多消道具 = 2;
			Deal(0, 0, 0);
			DropAt(Cell(0), Slot(6, 12));
			DropAt(Cell(1), Slot(6, 14));
			// The pieces sit at slots 162 and 164 (both in row 6) and 138 (5, 13).
			DropAt(Cell(2), Slot(5, 13));
			Host.Execute("click Canvas/" + button);
			// Tapping WrongTouch while a prop is armed cancels it.
			Host.Execute("click Canvas/WrongTouch");
			Assert.False(Board.isClick);
			Host.Execute("click Canvas/" + button);
			Assert.True(Host.Find("Canvas/DaoJuMask").activeSelf);
			Host.Execute("click Canvas/Bg/SlotPanel/slot162/item");
			Engine.Run(2.5f);
			// DaoJuDan removes only 162, DaoJuFan removes 162 and 164 in row 6 and keeps 138, and
			// DaoJuDuo removes all three.
			Assert.Equal(kept, new[] { 162, 164, 138 }.Where(n => Placed(n / 25, n % 25) != null));
			Assert.Equal(button == "DaoJuDan" ? 1 : 2, GamePref.sInstance.DaoJu单消道具);
			// Only DaoJuDan spends the single-clear count; DaoJuDuo and DaoJuFan both lower the
			// multi-clear count from 2 to 1.
			Assert.Equal(button == "DaoJuDan" ? 2 : 1, GamePref.sInstance.DaoJu多消道具);
			Assert.Equal("1", Host.Find(button == "DaoJuDan" ? "DontDestroy/daojudan/danxiaoText" : "DontDestroy/daojuduo/duoxiaoText").GetComponent<Text>().text);
			Assert.Null(Host.Find("Canvas/DaoJuMask"));
		}

		[Fact]
		public void TimeLevelSelectOpensTheRoundWithPickupsAndTheResultOnTimeOut()
		{
			Play.ToMain();
			GamePref.sInstance.GameMode游戏模式 = 8;
			GamePref.sInstance.JOrL判断矩形六边形 = 1;
			SceneManager.LoadScene("TimeModeXuanGuan");
			Engine.Run(0.1f);
			// Level 4 is locked, so tapping its lock keeps the select open.
			Host.Execute("click Canvas/Scroll View/Viewport/Content/Page0/4/lock");
			Assert.Equal("TimeModeXuanGuan", Play.Top());
			Host.Execute("click Canvas/Scroll View/Viewport/Content/Page0/1");
			Assert.Equal("LTimeMode", Play.Top());
			Assert.Equal(1, GamePref.sInstance.LGQ当前关卡);
			Engine.Run(0.5f);
			// except is every cell outside row 6 plus (6, 12), so only the rest of row 6 is filled
			// and a drop on (6, 12) completes the row.
			Fill(1, Enumerable.Range(0, 325).Where(n => n / 25 != 6 || n == 162).ToArray());
			Engine.Run(12);
			LTimeItem pickup = Object.FindObjectOfType<LTimeItem>();
			int at = int.Parse(pickup.transform.parent.name.Substring(4));
			// After 12 s a pickup has spawned, and its cell holds 5.
			Assert.Equal(5, Board.dAarray[at / 25, at % 25]);
			int timer = LTimeMode.Instance.timer;
			Deal(0);
			DropAt(Cell(0), Slot(6, 12));
			// The row clear takes the pickup and adds time; the range allows for a clock tick
			// during the drop.
			Assert.InRange(LTimeMode.Instance.timer, timer + 4, timer + 5);
			Assert.Equal(0, Board.dAarray[at / 25, at % 25]);

			Engine.Run(70);
			// Running past the clock ends the round on the time result with no pass, the icon
			// string "0" and panel pos1 moved to y 0.
			Assert.Equal("gameoverjishi", Play.Top());
			Assert.Equal(0, GamePref.sInstance.LGG过关);
			Assert.Equal("0", GamePref.sInstance.LGQ图标);
			Assert.Equal(0, Host.Find("Canvas/Lgo/pos1").transform.position.y, 2);
			// the result's music, share, shop and help buttons
			Host.Execute("click Canvas/Lgo/musicOn");
			// musicOn turns both audio and music off, and musicOff turns both back on.
			Assert.False(RENLAVO.DDPool.GetAudioEnabled() || RENLAVO.DDPool.GetMusicEnabled());
			Host.Execute("click Canvas/Lgo/musicOff");
			Assert.True(RENLAVO.DDPool.GetAudioEnabled() && RENLAVO.DDPool.GetMusicEnabled());
			Assert.NotNull(Host.Find("Canvas/Lgo/musicOn"));
			int before = AndroidJavaObject.Calls.Count;
			Host.Execute("click Canvas/Lgo/share");
			Engine.Run(0.5f);
			// The share button logs exactly one Java call with this event after the count taken
			// before the click.
			Assert.Equal(1, LibraryTests.JavaCalls("LogEvent(share btn)", before));
			Host.Execute("click Canvas/Lgo/shop");
			Assert.Equal("shop", Play.Top());
			Host.Execute("click Canvas/ShopPanel/close");
			Engine.Run(1);
			Host.Execute("click Canvas/Lgo/help");
			Assert.Equal("help", Play.Top());
		}

		[Theory]
		[InlineData(-1, 0, 1)]
		[InlineData(0, 1, 2)]
		[InlineData(30, 2, 2)]
		public void EndlessLevelRoundEndsWithTheResultGradedByTarget(int over, int passed, int next)
		{
			Play.ToMain();
			GamePref.sInstance.GameMode游戏模式 = 7;
			GamePref.sInstance.JOrL判断矩形六边形 = 1;
			SceneManager.LoadScene("EndLessModeXuanGuan");
			Engine.Run(0.1f);
			Host.Execute("click Canvas/Scroll View/Viewport/Content/Page0/1/1");
			Assert.Equal("LEndlessMode", Play.Top());
			Engine.Run(0.5f);
			Assert.Equal(GamePref.sInstance.TargetScore目标分.ToString(), GameObject.Find("targetScore").GetComponent<Text>().text);
			// The score is set relative to the level's target: 1 below it, exactly on it, or 30
			// above it.
			Board.score = GamePref.sInstance.TargetScore目标分 + over;
			Fill(1);
			// With the board full, daojulose ends the round.
			Board.daojulose();
			Engine.Run(1);
			Assert.Equal("LNgameover", Play.Top());
			// Worked: over -1 gives pass 0 and next level 1, over 0 gives 1 and 2, and over 30
			// gives 2 and 2; the icon string is the pass digit, and panel pos(passed + 1) is the
			// one moved to y 0.
			Assert.Equal(passed, GamePref.sInstance.LNGG过关);
			Assert.Equal(passed.ToString(), GamePref.sInstance.LNGQ图标);
			Assert.Equal(next, GamePref.sInstance.LNGQ当前关卡);
			Assert.Equal(0, Host.Find("Canvas/Lgo/pos" + (passed + 1)).transform.position.y, 2);
			Assert.Equal("GameOver_en", Host.Find("Canvas/Lgo/pos1/title").GetComponent<Image>().sprite.name);
		}
	}
}
