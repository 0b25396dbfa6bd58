// The hexagon board's scenes: the classic, bomb, endless and time games on the 13x25 grid (Bg holds
// LSetArray, LRandomItem and the mode's round; SlotPanel holds the cells "slot{row*25+col}"), the
// hexagon halves of the time and endless level selects and of the time result, and the endless result.
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Each Hexagon call takes whatever Table holds for its name at that moment and wraps it. A
		/// rectangle builder must therefore be registered under the same name before this method
		/// runs to serve as the fallback; one registered afterwards replaces the wrapper outright.
		/// </summary>
		static partial void RegisterHexagon()
		{
			// Both names build the same classic hexagon game; the chained assignment stores one
			// lambda under two keys.
			SceneManager.Table["LClassicMode"] = SceneManager.Table["LClassicMode1"] = () => HexGame(LGameMode.ClassicMode);
			SceneManager.Table["LBoomMode"] = () => HexGame(LGameMode.BoomMode);
			// "LRotateMode" has no rotate variant here and loads the endless game.
			SceneManager.Table["LEndlessMode"] = SceneManager.Table["LRotateMode"] = () => HexGame(LGameMode.EndlessMode);
			SceneManager.Table["LTimeMode"] = () => HexGame(LGameMode.TimedMode);
			SceneManager.Table["LNgameover"] = () => HexResult(false);
			Hexagon("TimeModeXuanGuan", () => HexLevels(false));
			Hexagon("EndLessModeXuanGuan", () => HexLevels(true));
			Hexagon("gameoverjishi", () => HexResult(true));
		}

		/// <summary>A scene both boards load by one name: the hexagon content when JOrL判断矩形六边形 is 1, else what was registered before.</summary>
		static void Hexagon(string name, Action hexagon)
		{
			Action rectangle;
			// TryGetValue leaves rectangle null when the name has no entry yet; the closure below
			// captures that value for good.
			SceneManager.Table.TryGetValue(name, out rectangle);
			SceneManager.Table[name] = () =>
			{
				// The flag is read each time the scene loads, not at registration, so changing the
				// board choice takes effect on the next load. With the flag not 1 and no earlier
				// builder, the loader runs and builds nothing.
				if (GamePref.sInstance.JOrL判断矩形六边形 == 1) hexagon();
				else if (rectangle != null) rectangle();
			};
		}

		static GameObject HexPrefab(string name, Action<GameObject> more = null)
		{
			return Engine.CreateAsset(name, go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(52, 52);
				go.AddComponent<Image>().sprite = Blank(name, 52, 52);
				new GameObject("mesh").transform.SetParent(go.transform, false);
				if (more != null) more(go);
			});
		}

		static void HexGame(LGameMode mode)
		{
			Camera();
			RectTransform canvas = Canvas();
			GlobalInit();
			canvas.gameObject.AddComponent<SceneName>();
			Image(canvas, "WrongTouch", 0, 0, 720, 1280).gameObject.AddComponent<LWrongTouch>();
			RectTransform bg = Build.UI(canvas, "Bg", 0, 0, 720, 1280);
			var board = bg.gameObject.AddComponent<LSetArray>();
			var tray = bg.gameObject.AddComponent<LRandomItem>();
			bg.gameObject.AddComponent<DaoJuCountAd>();
			RectTransform panel = Build.UI(bg, "SlotPanel", 0, 0, 720, 700);
			panel.gameObject.AddComponent<LSlotPanel>().gameMode = mode;
			// Row i runs j from |i-6| to 24-|i-6| in steps of 2, so each row is centred. Row 0
			// gets j = 6,8..18, which is 7 cells; row 6 gets j = 0..24, which is 13 cells. That is
			// 127 cells in all, named by i*25+j; for example, row 1, j = 5 gives "slot30".
			for (int i = 0; i < 13; i++)
				for (int j = Math.Abs(i - 6); j <= 24 - Math.Abs(i - 6); j += 2)
				{
					// x = -330 + 27.5j spans -330 at j=0 to 330 at j=24, so neighbours two steps
					// apart sit 55 units apart. y drops 48 per row, from 350 down to -226 at row
					// 12.
					Image slot = Image(panel, "slot" + (i * 25 + j), -330 + 27.5f * j, 350 - 48 * i, 52, 52);
					slot.gameObject.AddComponent<LSetShadow>();
					Image(slot.transform, "wfg", 0, 0, 60, 60).gameObject.SetActive(false);
				}
			// These trays are bare RectTransforms with no component or art.
			for (int k = 0; k < 3; k++) Build.UI(bg, "ItemPanel" + (k + 1), -199 + 199 * k, -372);
			tray.item = new GameObject[6];
			// a piece's mesh stands upright (LKeepItemRotate) whichever way the piece turns
			for (int k = 0; k < 6; k++) tray.item[k] = HexPrefab("item" + k, go => { go.AddComponent<LItem>(); go.AddComponent<ItemPos>(); go.transform.GetChild(0).gameObject.AddComponent<LKeepItemRotate>(); });
			board.scoreText = Text(canvas, "Score", "0", 0, 560);
			board.highText = Text(canvas, "Best", "0", 250, 560);
			// The mask is built active so its two prompt texts can be parented under it, then
			// hidden. Showing the mask later shows both texts with it.
			board.DaoJuMask = Image(canvas, "DaoJuMask", 0, 0, 720, 1280).gameObject;
			board.DaoJuUIDan = Text(board.DaoJuMask.transform, "DaoJuUIDan", "Tap a block to clear it", 0, 450, 600).gameObject;
			board.DaoJuUIDuo = Text(board.DaoJuMask.transform, "DaoJuUIDuo", "Tap a block to clear its lines", 0, 450, 600).gameObject;
			board.DaoJuMask.SetActive(false);
			Button(canvas, "DaoJuDan", 120, -560, board, "mDaoJu选中道具", 0);
			Button(canvas, "DaoJuDuo", 250, -560, board, "mDaoJu选中道具", 1);
			// Argument 2 selects the third prop, after 0 and 1 for the single and multi clears.
			Button(canvas, "DaoJuFan", 320, -460, board, "mDaoJu选中道具", 2, 80, 80);
			// The LPauseBtn is added to the canvas and passed as the click target in the same
			// expression.
			Button(canvas, "Pause", -300, 560, canvas.gameObject.AddComponent<LPauseBtn>(), "mPause暂停", null, 80, 80);
			// Only the bomb game gets a bomb prefab; in other modes boomObj is left as it was.
			if (mode == LGameMode.BoomMode)
				board.boomObj = Engine.CreateAsset("Boom", go =>
				{
					go.AddComponent<RectTransform>().sizeDelta = new Vector2(52, 52);
					for (int k = 0; k < 10; k++)
					{
						// Children are added in k order, so child index k is the k-th object.
						// Index 1 is the count Text and the others are images.
						GameObject child = k == 1 ? Text(go.transform, "count").gameObject : Image(go.transform, "boom" + k, 0, 0, 52, 52).gameObject;
						// Children 2, 6 and 7 start hidden; children 0, 8 and 9 are the rings with
						// BoomGuangQuan.
						child.SetActive(k != 2 && k != 6 && k != 7);
						if (k == 0 || k == 8 || k == 9) child.AddComponent<BoomGuangQuan>();
					}
					go.AddComponent<BoomItem>();
					go.AddComponent<LDaoJu>();
					go.AddComponent<LUnBlockDaoJu>();
				});
			// Only the timed and endless games get a level round with a target and timer; classic
			// and bomb have none.
			if (mode == LGameMode.TimedMode || mode == LGameMode.EndlessMode) HexRound(canvas, bg.gameObject, mode == LGameMode.TimedMode);
		}

		/// <summary>The level round on Bg: LTimeMode (time levels) or LNTimeMode (endless levels) with their target panel, blocks and pickups.</summary>
		static void HexRound(RectTransform canvas, GameObject bg, bool timed)
		{
			// Only the timed round starts with a clock text; the endless one starts blank.
			Text time = Text(canvas, "Time", timed ? "01:00" : "", 0, 500);
			Text target;
			// the time and the target's label in the player's language
			if (timed)
			{
				var look = canvas.gameObject.AddComponent<weltetix_TimeMode>();
				look.timeText = time;
				target = Target(canvas, out look.Target, out look.Target_sprite);
			}
			else
			{
				var look = canvas.gameObject.AddComponent<weltetix_EndlessMode>();
				target = Target(canvas, out look.Target, out look.Target_sprite);
			}
			GameObject targetPanel = Build.UI(canvas, "TargetPanel", 0, 0, 720, 200).gameObject;
			GameObject targetbg = Image(targetPanel.transform, "targetbg", 0, 0, 750, 100).gameObject;
			// The text starts 750 units to the right of targetbg's centre.
			GameObject targetbgText = Text(targetbg.transform, "targetbgText", "", 750, 0, 400).gameObject;
			Text faguang = Text(time.transform, "faguang", "", 0, 0);
			// The "+15" art starts 1280 units above the centre.
			GameObject add15 = Image(canvas, "add15", 0, 1280, 100, 60).gameObject;
			// The pickup prefab's first child is the mesh, as for every HexPrefab; the timed round
			// pairs it with addTime = 5.
			GameObject pickup = HexPrefab("+5s", go => go.AddComponent<LTimeItem>());
			GameObject ublock = HexPrefab("uBlock");
			var blocks = new GameObject[6];
			for (int k = 0; k < 6; k++) blocks[k] = HexPrefab("Block" + k);
			if (timed)
			{
				var round = bg.AddComponent<LTimeMode>();
				// Both round types get the same target, timer and block fields. Only the timed one
				// also gets timeAnimation and addTime.
				round.targetScore = target; round.TargetPanel = targetPanel; round.targetbg = targetbg; round.targetbgText = targetbgText;
				round.timeText = time; round.timefaguang = faguang; round.addtimepref15 = add15; round.timeAnimation = time.gameObject;
				round.timeItem = pickup; round.ublock = ublock; round.block = blocks; round.addTime = 5; round.jax = new int[0];
			}
			else
			{
				var round = bg.AddComponent<LNTimeMode>();
				round.targetScore = target; round.TargetPanel = targetPanel; round.targetbg = targetbg; round.targetbgText = targetbgText;
				round.timeText = time; round.timefaguang = faguang; round.addtimepref15 = add15;
				round.timeItem = pickup; round.ublock = ublock; round.block = blocks; round.jax = new int[0];
			}
		}

		/// <summary>The hexagon level select: LPageViewAI (time levels) or LNPageView (endless levels, each entry an NxuanGuan) over a DDPageView.</summary>
		static void HexLevels(bool endless)
		{
			Camera();
			RectTransform canvas = Canvas();
			GlobalInit();
			// The ScrollRect's viewport and content are nested children of the same 720x900 size,
			// forming the chain viewport → content that ScrollRect expects.
			RectTransform view = Build.UI(canvas, "Scroll View", 0, 0, 720, 900);
			var scroll = view.gameObject.AddComponent<ScrollRect>();
			scroll.viewport = Build.UI(view, "Viewport", 0, 0, 720, 900);
			scroll.content = Build.UI(scroll.viewport, "Content", 0, 0, 720, 900);
			view.gameObject.AddComponent<DDPageView>();
			// The page logic lives on its own root object, outside the canvas.
			GameObject levels = new GameObject("lxuanguanGam");
			MonoBehaviour page = endless ? (MonoBehaviour)levels.AddComponent<LNPageView>() : levels.AddComponent<LPageViewAI>();
			GameObject btn = Engine.CreateAsset("LevelBtn", go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
				if (endless)
				{
					RectTransform entry = Build.UI(go.transform, "entry", 0, 0, 120, 120);
					entry.gameObject.AddComponent<Image>().sprite = Blank("entry", 120, 120);
					entry.gameObject.AddComponent<NxuanGuan>();
					// The endless entry's label and both stars start hidden.
					Text(entry, "label", "", 0, 0, 100, 60).gameObject.SetActive(false);
					Image(entry, "star1", 0, -40, 60, 30).gameObject.SetActive(false);
					Image(entry, "star2", 0, -40, 60, 30).gameObject.SetActive(false);
				}
				else
				{
					var b = go.AddComponent<Button>();
					b.targetGraphic = go.AddComponent<Image>();
					// Time-level buttons call the page's mButtonClick through a persistent
					// listener, which is stored on the prefab so each instance carries it.
					b.onClick.AddPersistentListener(page, "mButtonClick");
					Text(Build.UI(go.transform, "face", 0, 0, 120, 120), "label", "", 0, 0, 100, 60);
				}
				// the lock takes the taps of a locked level
				Button(go.transform, "lock", 0, 0, null, null, null, 120, 120);
			});
			if (endless) ((LNPageView)page).BtnObj = btn; else ((LPageViewAI)page).BtnObj = btn;
		}

		/// <summary>The hexagon result of a level round: GameOverManager with its hexagon half Lgo holding LGameOverTime (time) or LNGameOverTime (endless).</summary>
		static void HexResult(bool timed)
		{
			// Sorting order 10 draws this canvas over the game's canvas, which it is loaded on top
			// of.
			RectTransform canvas = Canvas("Canvas", 10);
			GameObject holder = new GameObject("GameOver");
			var manager = holder.AddComponent<GameOverManager>();
			// The rectangle half is still built, with its own score text, so GameOverManager has
			// every field it uses, though this screen shows Lgo.
			manager.go = Build.UI(canvas, "go").gameObject;
			manager.currentScore = Text(manager.go.transform, "score");
			manager.Lgo = Build.UI(canvas, "Lgo", 0, 0, 720, 1280).gameObject;
			manager.LcurrentScore = Text(manager.Lgo.transform, "score", "", 0, 300);
			ResultButtons(manager.Lgo.transform, manager);
			Text target = Text(manager.Lgo.transform, "target", "", 0, 380);
			MonoBehaviour result = timed ? (MonoBehaviour)manager.Lgo.AddComponent<LGameOverTime>() : manager.Lgo.AddComponent<LNGameOverTime>();
			var pos = new RectTransform[3];
			var titles = new Image[3];
			for (int k = 0; k < 3; k++)
			{
				// Each of the three result panels starts 1280 units above the centre, out of view.
				pos[k] = Build.UI(manager.Lgo.transform, "pos" + (k + 1), 0, 1280, 720, 900);
				titles[k] = Image(pos[k], "title", 0, 200, 400, 80);
				Button(pos[k], "Again", -200, -200, result, "mAgainGame重新游戏");
				Button(pos[k], "Home", 200, -200, result, "CloseBtn关闭");
				// The first panel offers Continue and a small Close; the other two offer Next in
				// that spot instead.
				if (k == 0)
				{
					Button(pos[k], "Continue", 0, -200, result, "m返回游戏界面");
					Button(pos[k], "Close", 300, 350, result, "CloseBtn关闭按钮", null, 80, 80);
				}
				else Button(pos[k], "Next", 0, -200, result, "m下一关");
			}
			if (timed) { var r = (LGameOverTime)result; r.pos1 = pos[0]; r.pos2 = pos[1]; r.pos3 = pos[2]; r.targetScore = target; }
			else { var r = (LNGameOverTime)result; r.pos1 = pos[0]; r.pos2 = pos[1]; r.pos3 = pos[2]; r.targetScore = target; }
			// the titles in the player's language, as on the rectangle's results
			ResultTitles(manager.Lgo, !timed, titles);
		}
	}
}
