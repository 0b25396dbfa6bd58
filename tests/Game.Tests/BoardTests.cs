// The rectangle board (ClassicMode, BoomScene, RotateMode) and its result screen, driven through the
// host's scenes and input: deals, drag and drop, line clears, turns, the lose check, bombs, props and
// the game over buttons.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class BoardTests
	{
		/// <summary>From "main", loads a board scene as the rectangle picker does, the help already seen.</summary>
		static void Start(string scene = "ClassicMode", int mode = 1)
		{
			Play.ToMain();
			GamePref p = GamePref.sInstance;
			p.GameMode游戏模式 = mode;
			// 0 selects the rectangle board.
			p.JOrL判断矩形六边形 = 0;
			p.IsFristGame是否第一次游戏 = p.Is第一次道具模式 = p.Is第一次爆炸模式 = p.Is第一次旋转模式 = 1;
			p.HelpMode帮助模式1 = p.HelpMode帮助模式2 = p.HelpMode帮助模式3 = p.HelpMode帮助模式4 = 1;
			SceneManager.LoadScene(scene);
			// Half a second lets the load run at the end of the frame and the scene's objects
			// start, so the tray is dealt before the test goes on.
			Engine.Run(0.5f);
		}

		[Fact]
		public void ThePauseButtonPausesTheRoundCoversTheBoardAndResumeGoesBackToIt()
		{
			Start();
			Host.Execute("click Canvas/Pause");
			Engine.Run(1);
			Assert.Equal("pause", Play.Top());
			// TimePause is 1 while paused. A drag during the pause must not place anything, so the
			// score stays 0.
			Assert.Equal(1, GamePref.sInstance.TimePause);
			DragTo(Tray()[0].name, 4, 4);
			Assert.Equal(0, SetArray.Instance.score);
			Host.Execute("click Canvas/PausePanel/resume");
			Engine.Run(0.5f);
			Assert.Equal("ClassicMode", Play.Top());
			Assert.Equal(0, GamePref.sInstance.TimePause);
		}

		/// <summary>Replaces the tray with the given pieces (ChangeObj's shape numbers).</summary>
		static void Deal(params int[] shapes)
		{
			// DestroyImmediate removes the old cells at once. A deferred Destroy would leave them
			// until the end of the frame, where Tray would still find them.
			foreach (Item item in Tray()) Object.DestroyImmediate(item.gameObject);
			// Piece i goes to tray i, so Deal(1, 2, 2) gives tray 0 a 1x1 and trays 1 and 2 a 1x2
			// each.
			for (int i = 0; i < shapes.Length; i++) ChangeObj.Instance.SetRandomItem(shapes[i], i);
			Engine.Run(0.3f);
		}

		/// <summary>
		/// Only cells parented directly to Bg count as tray cells. A placed cell is moved under its
		/// slot, as the check for a "slot23" parent shows.
		/// </summary>
		static List<Item> Tray() { return GameObject.Find("Bg").GetComponentsInChildren<Item>().Where(i => i.transform.parent.name == "Bg").ToList(); }
		/// <summary>
		/// The board is indexed [row, column]: 0 is free, 1 is filled and 2 holds a bomb.
		/// </summary>
		static int[,] Board() { return SetArray.Instance.dAarray; }
		static void Fill(IEnumerable<int> slots)
		{
			foreach (int s in slots)
			{
				// A slot number is row * 10 + column, so 35 is row 3, column 5.
				ChangeObj.Instance.SetItemChushi帮助模式初始放置棋子(s / 10, s % 10);
				Object.DestroyImmediate(Cell(s).GetComponent<Item>()); // as at the end of the frame it is made in
			}
		}
		/// <summary>
		/// Takes the 50 cells whose row plus column is even, such as 0, 2 and 11. No row or column
		/// is full, and no two free cells touch side by side.
		/// </summary>
		static IEnumerable<int> Checkerboard() { return Enumerable.Range(0, 100).Where(s => (s / 10 + s % 10) % 2 == 0); }
		/// <summary>
		/// The last child of a slot is the cell put there most recently.
		/// </summary>
		static GameObject Cell(int slot) { Transform t = GameObject.Find("slot" + slot).transform; return t.GetChild(t.childCount - 1).gameObject; }

		/// <summary>The screen offset that drags a tray cell so that it lands on (row, col), give or take (jx, jy).</summary>
		static Vector2 Offset(string cell, int row, int col, float jx = 0, float jy = 0)
		{
			Item item = GameObject.Find(cell).GetComponent<Item>();
			// The centre of the piece's tray panel. Trays 0 to 2 map to ItemPanel1 to ItemPanel3.
			Vector2 centre = GameObject.Find("ItemPanel" + (item.aOne + 1)).transform.localPosition;
			// The board position of (row, col) is (-266 + 60 * col, 351 - 60 * row), so row 4,
			// column 4 gives (-26, 111). From it the cell's local position is taken, then its
			// offset from the panel centre once more, and 200 in y.
			return new Vector2(-266 + 60 * col + jx, 351 - 60 * row + jy) - item.alocalPosition - (item.alocalPosition - centre) - new Vector2(0, 200);
		}

		static void DragTo(string cell, int row, int col, float jx = 0, float jy = 0)
		{
			Vector2 d = Offset(cell, row, col, jx, jy);
			// The invariant culture writes a fractional offset with a dot on any machine.
			Host.Execute(string.Format(CultureInfo.InvariantCulture, "drag Canvas/Bg/{0} {1} {2}", cell, d.x, d.y));
			Engine.Run(0.5f);
		}

		/// <summary>A board with no full line and no two free cells side by side; the 1x1 fills a free cell, the 1x2s fit nowhere.</summary>
		static void Lose()
		{
			Start();
			Fill(Checkerboard());
			Deal(1, 2, 2);
			// The cell at (0, 1) is free because 0 + 1 is odd.
			DragTo("011", 0, 1);
			// Gives the lose check a second to bring up the result screen.
			Engine.Run(1f);
		}

		[Fact]
		public void DealsThreePiecesAndDealsAgainWhenAllThreeArePlaced()
		{
			Start();
			// A cell's name is its tray digit, its piece's cell count and its number within the
			// piece: "021" is the first cell of a two-cell piece in tray 0.
			Assert.Equal(new[] { 0, 1, 2 }, Tray().Select(i => i.name[0] - '0').Distinct().OrderBy(n => n));
			Deal(1, 1, 2);
			DragTo("011", 0, 0);
			DragTo("111", 0, 2);
			// After two drops, only tray 2's two cells are left.
			Assert.Equal(new[] { "221", "222" }, Tray().Select(i => i.name));
			// The fixed seed decides the next deal, which puts a two-cell piece in tray 2 again,
			// so "221" exists for the drag at (5, 5).
			UnityEngine.Random.InitState(11); // tray 2 is dealt a two-cell piece again
			DragTo("221", 0, 4);
			// each tray holds one whole piece, which plays
			Assert.All(Tray().GroupBy(i => i.name[0]), g => Assert.Equal(g.First().name[1] - '0', g.Count()));
			Assert.Equal(3, Tray().Select(i => i.name[0]).Distinct().Count());
			DragTo("221", 5, 5);
			// The score is one point per placed cell: 1 + 1 for the two 1x1 pieces, 2 for the 1x2
			// at (0, 4) and 2 for the new piece at (5, 5).
			Assert.Equal(6, SetArray.Instance.score);
			Assert.Equal("ClassicMode", Play.Top());
		}

		[Fact]
		public void DraggingShowsTheShadowAndADropPlacesThePieceOrSnapsItBack()
		{
			Start();
			Fill(new[] { 35 });
			Deal(2);
			Item first = GameObject.Find("021").GetComponent<Item>();
			// Drives the piece's pointer handlers directly rather than through a host drag, so the
			// shadow can be checked in the middle of the drag.
			var data = new PointerEventData(EventSystem.current) { position = Pointer.ScreenPoint(first.gameObject) };
			first.OnPointerDown(data);
			data.position += Offset("021", 2, 3);
			first.OnDrag(data);
			// Slots 22 to 25: a piece over (2, 3) and (2, 4) tints slots 23 and 24 alike and
			// leaves the neighbours 22 and 25 white.
			Color[] colors = Enumerable.Range(22, 4).Select(s => GameObject.Find("slot" + s).GetComponent<Image>().color).ToArray();
			Assert.True(colors[0] == Color.white && colors[3] == Color.white && colors[1] != Color.white && colors[1] == colors[2]);
			first.OnPointerUp(data);
			first.OnEndDrag(data);
			Engine.Run(0.5f);
			// Both cells are on the board and the score gains 2, one point per cell.
			Assert.True(Board()[2, 3] == 1 && Board()[2, 4] == 1 && SetArray.Instance.score == 2);
			Assert.Equal("slot23", first.transform.parent.name);
			Assert.Equal(Color.white, GameObject.Find("slot23").GetComponent<Image>().color);

			Deal(2);
			Vector2 home = GameObject.Find("021").GetComponent<RectTransform>().anchoredPosition;
			// The flat 1x2 at (3, 4) would also cover 35, which is filled. The drop is refused,
			// the piece snaps back and the score stays 2.
			DragTo("021", 3, 4);
			Assert.Equal(0, Board()[3, 4]);
			Assert.Equal(home, GameObject.Find("021").GetComponent<RectTransform>().anchoredPosition);
			Assert.Equal(2, SetArray.Instance.score);

			// a finger that goes up and comes back drops the upright 1x3 on the cells right above its tray
			Deal(31);
			// Adding three cells gives 2 + 3 = 5.
			Host.Execute("drag Canvas/Bg/031 0 100 0 0");
			Engine.Run(0.5f);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { Board()[7, 1], Board()[8, 1], Board()[9, 1] });
			Assert.Equal(5, SetArray.Instance.score);
		}

		/// <summary>
		/// A 35 px shift is more than half of a 60 px cell, so the drop aimed at 44 lands on 43.
		/// One cell above row 0 is off the board, so nothing is placed.
		/// </summary>
		[Theory]
		[InlineData(4, 4, -35, 0, 43)]
		[InlineData(0, 4, 0, 60, -1)]
		public void ADropLandsOnTheNearestCellAndOffTheBoardOnNone(int row, int col, float jx, float jy, int slot)
		{
			Start();
			Deal(1);
			DragTo("011", row, col, jx, jy);
			int[] filled = Enumerable.Range(0, 100).Where(s => Board()[s / 10, s % 10] == 1).ToArray();
			Assert.Equal(slot < 0 ? new int[0] : new[] { slot }, filled);
		}

		[Fact]
		public void AFullRowAndAFullColumnClearTogether()
		{
			Start();
			Fill(Enumerable.Range(0, 10).SelectMany(i => new[] { 30 + i, i * 10 + 5 }).Where(s => s != 35).Distinct());
			Deal(1);
			DragTo("011", 3, 5);
			Assert.True(Enumerable.Range(0, 10).All(i => Board()[3, i] == 0 && Board()[i, 5] == 0));
			// One DesSuiPian per cleared line, so the row and the column give two.
			Assert.Equal(2, Object.FindObjectsOfType<DesSuiPian>().Length);
			Engine.Run(2.5f);
			Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(1, GameObject.Find("slot" + (30 + i)).transform.childCount));
			Assert.Equal(3, Tray().Select(i => i.name[0]).Distinct().Count());
			// 1 point for the placed cell and 40 for the two lines it completes.
			Assert.Equal(1 + 40, SetArray.Instance.score);
			Assert.Equal("41", GameObject.Find("Score").GetComponent<Text>().text);
			Assert.Equal(41, GamePref.sInstance.BestScore);
		}

		[Theory]
		[InlineData("ClassicMode", 1)]
		[InlineData("RotateMode", 3)]
		public void ATapTurnsAPieceAQuarterRound(string scene, int mode)
		{
			Start(scene, mode);
			// Picks the first cell of a piece with more than one cell.
			Item cell = Tray().First(i => i.name[1] > '1' && i.name[2] == '1');
			Vector2 centre = GameObject.Find("ItemPanel" + (cell.aOne + 1)).transform.localPosition;
			Vector2 before = cell.alocalPosition - centre;
			Host.Execute("click Canvas/Bg/" + cell.name);
			Vector2 after = cell.alocalPosition - centre;
			// A quarter turn maps an offset (x, y) from the panel centre to (y, -x): (60, 0)
			// becomes (0, -60), to within half a pixel.
			Assert.True((after - new Vector2(before.y, -before.x)).magnitude < 0.5f, before + " -> " + after);
		}

		[Fact]
		public void WhenNoTrayPieceFitsTheRoundEndsWithTheScore()
		{
			Lose();
			Assert.Equal("gameover", Play.Top());
			// The drag flag is left at 1 after the loss.
			Assert.Equal(1, GamePref.sInstance.IsDrag是否可以拖拽物体);
			Engine.Run(3f);
			string texts = Host.Texts();
			Assert.Contains("bgPanel/currentText: 1", texts);
			Assert.Contains("bgPanel/highText: 1", texts);
			Assert.Contains("bgPanel/bestScore: 1", texts);
			// After three seconds the result panel has come to rest at y 0.
			Assert.Equal(0f, GameObject.Find("bgPanel").transform.position.y, 2);
		}

		[Fact]
		public void TheLoseCheckTriesEachTurnOfThePiece()
		{
			Start();
			// Only 0 and 10 are free, the top two cells of column 0. Turned upright, the 1x2 fits
			// there, so the round must not end.
			Fill(Enumerable.Range(0, 100).Where(s => s != 0 && s != 10));
			Deal(2); // lying flat it fits nowhere; a tap would stand it up in the free column
			SetArray.Instance.daojulose();
			Engine.Run(0.2f);
			Assert.Equal("ClassicMode", Play.Top());
		}

		[Fact]
		public void BombsCountDownEachMoveAndTheirBlastEndsTheRound()
		{
			Start("BoomScene", 2);
			BoomItem bomb = Assert.Single(Object.FindObjectsOfType<BoomItem>());
			// Substring(4) drops "slot" from the parent's name: "slot47" gives 47.
			int at = int.Parse(bomb.transform.parent.name.Substring(4));
			Assert.Equal(2, Board()[at / 10, at % 10]);
			// A counter of 2 reaches 0 after two moves.
			bomb.index = 2;
			Deal(1, 1);
			// Picks cells that share neither the bomb's row nor its column, so the drops can't
			// clear the bomb's lines.
			int[] free = Enumerable.Range(0, 100).Where(s => s / 10 != at / 10 && s % 10 != at % 10).Take(2).ToArray();
			DragTo("011", free[0] / 10, free[0] % 10);
			Assert.Equal("1", bomb.transform.GetChild(1).GetComponent<Text>().text);
			DragTo("111", free[1] / 10, free[1] % 10);
			Assert.Equal("0", bomb.transform.GetChild(1).GetComponent<Text>().text);
			// Once the counter is 0, the blast frees its cell and the round ends.
			Engine.Run(1.5f);
			Assert.Equal(0, Board()[at / 10, at % 10]);
			Assert.Equal("gameover", Play.Top());
		}

		[Fact]
		public void ClearingABombsLineRemovesTheBomb()
		{
			Start("BoomScene", 2);
			int at = int.Parse(Object.FindObjectOfType<BoomItem>().transform.parent.name.Substring(4));
			// The gap is never the bomb's column: a column under 6 gives 8, and 6 or more gives 4.
			int row = at / 10, gap = at % 10 < 6 ? 8 : 4; // far enough from the tray that the finger moves
			Fill(Enumerable.Range(row * 10, 10).Where(s => s != at && s != row * 10 + gap));
			Deal(1);
			DragTo("011", row, gap);
			Assert.Empty(Object.FindObjectsOfType<BoomItem>());
			Assert.Equal(0, Board()[row, at % 10]);
			Engine.Run(2f);
			Assert.Equal("BoomScene", Play.Top());
		}

		[Fact]
		public void PropsClearATappedCellOrItsRowAndColumnAndATapOffTheBoardCancels()
		{
			Start();
			GamePref.sInstance.DaoJu单消道具 = GamePref.sInstance.DaoJu多消道具 = 1;
			Fill(new[] { 33, 34, 43, 53 });
			GameObject mask = SetArray.Instance.DaoJuMaskDan;
			Host.Execute("click Canvas/DaoJuUIDan");
			Assert.True(mask.activeSelf && SetArray.Instance.isClick);
			// The single prop clears only the tapped cell, closes the mask and uses the one prop.
			Pointer.Click(Cell(33));
			Assert.True(Board()[3, 3] == 0 && Board()[3, 4] == 1 && !mask.activeSelf);
			Assert.Equal(0, GamePref.sInstance.DaoJu单消道具);
			// The single prop's ad panel shows once that prop is used up.
			Assert.True(DontDestroy.Instance.danAd.activeSelf);
			// With no single prop left, the button no longer opens the mask.
			Host.Execute("click Canvas/DaoJuUIDan");
			Assert.False(mask.activeSelf);

			Host.Execute("click Canvas/DaoJuUIDuo");
			// The multi prop on 43 clears row 4 and column 3, taking 53. The cell at 34 stays
			// because it lies in row 3 and column 4.
			Pointer.Click(Cell(43));
			Assert.True(Board()[4, 3] == 0 && Board()[5, 3] == 0 && Board()[3, 4] == 1);
			Assert.Equal(0, GamePref.sInstance.DaoJu多消道具);

			GamePref.sInstance.DaoJu单消道具 = 1;
			Host.Execute("click Canvas/DaoJuUIDan");
			// Tapping the mask, off the board, cancels the prop and keeps its count at 1.
			Host.Execute("click Canvas/DaoJuMaskDan");
			Assert.False(mask.activeSelf || SetArray.Instance.isClick);
			Assert.Equal(1, GamePref.sInstance.DaoJu单消道具);
		}

		[Theory]
		[InlineData("again", "ClassicMode")]
		[InlineData("home", "main")]
		public void AgainStartsANewPlayableRoundAndHomeGoesToMain(string button, string scene)
		{
			Lose();
			Engine.Run(3f);
			Host.Execute("click GameOverCanvas/bgPanel/" + button);
			Engine.Run(1f);
			Assert.Equal(scene, Play.Top());
			// The new scene replaces the old one instead of being added to it.
			Assert.Equal(1, SceneManager.sceneCount);
			// Home ends the test here. Again must also give a round where a drop still places.
			if (scene != "ClassicMode") return;
			Deal(1);
			DragTo("011", 0, 0);
			Assert.Equal(1, Board()[0, 0]);
		}

		[Fact]
		public void WithMusicSavedOffTheResultsMusicButtonTurnsTheSoundOn()
		{
			Start();
			// Music is saved as off before the round is lost.
			GamePref.sInstance.MusicOff音乐开关 = 0;
			Fill(Checkerboard());
			Deal(1, 2, 2);
			DragTo("011", 0, 1);
			Engine.Run(3f);
			Host.Execute("click GameOverCanvas/bgPanel/musicOff");
			Assert.True(RENLAVO.DDPool.GetAudioEnabled());
			Assert.NotNull(Host.Find("GameOverCanvas/bgPanel/musicOn"));
		}

		[Theory]
		[InlineData("shop", "'shop'")]
		[InlineData("help", "'help'")]
		[InlineData("share", "[share Native]")]
		[InlineData("store", "OpenMoreApps")]
		public void TheOtherButtonsAskForTheirScreens(string button, string asked)
		{
			Lose();
			Engine.Run(3f);
			var log = new List<string>();
			// Collects log lines while the button acts. The finally block sends logging back to
			// the console.
			Engine.LogSink = log.Add;
			try
			{
				Host.Execute("click GameOverCanvas/bgPanel/" + button);
				Engine.Run(1f);
			}
			finally { Engine.LogSink = System.Console.WriteLine; }
			// Passes if any log line, native call or the top scene contains the asked text, or if
			// the top scene is named after the button.
			Assert.Contains(log.Concat(AndroidJavaObject.Calls).Append(Play.Top()), l => l.Contains(asked) || l == button);
		}

		[Fact]
		public void ContinueByAdArmsAMultiClearAndLocksThePiecesUntilItIsUsed()
		{
			Lose();
			Engine.Run(3f);
			Host.Execute("click GameOverCanvas/bgPanel/continue");
			Engine.Run(0.5f);
			Assert.Equal("ClassicMode", Play.Top());
			// Continuing arms one multi-clear: isClick is set, daojuNum is 1 and one multi prop is
			// held.
			Assert.True(SetArray.Instance.isClick && SetArray.Instance.daojuNum == 1);
			Assert.Equal(1, GamePref.sInstance.DaoJu多消道具);
			// Frees (9, 9) so the piece would fit at (9, 8), yet the drop must be refused while
			// the prop is armed.
			Board()[9, 9] = 0;
			DragTo("121", 9, 8);
			Assert.Equal(0, Board()[9, 8]);
			Engine.Run(2f);
			// Tapping slot 22 sweeps row 2 and column 2 and uses up the prop.
			Pointer.Click(Cell(22));
			Assert.True(Enumerable.Range(0, 10).All(i => Board()[2, i] == 0 && Board()[i, 2] == 0));
			Assert.Equal(0, GamePref.sInstance.DaoJu多消道具);
			Engine.Run(2.5f);
			// Pieces move again afterwards: the same piece now drops at (2, 3), which the sweep
			// cleared.
			DragTo("121", 2, 3);
			Assert.Equal(1, Board()[2, 3]);
			Assert.Equal("ClassicMode", Play.Top());
		}
	}
}
