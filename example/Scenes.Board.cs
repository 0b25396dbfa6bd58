// The rectangle board's scenes: "ClassicMode", "BoomScene", "RotateMode" (a Canvas whose "Bg" holds
// ChangeObj, SetArray and SlotPanel, the 10x10 slots "slot0".."slot99", the trays "ItemPanel1..3",
// the score texts and the prop UI with its mask; weltetix_ClassicMode and weltetix_BombMode show the
// mode's name) and the "gameover" screen pushed on top (GameOverClassic, weltetix_GameOver), with the
// cell, bomb, effect and sound prefabs they load.
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static GameObject[] sCells;
		static GameObject sBomb;

		static partial void RegisterBoard()
		{
			SceneManager.Table["ClassicMode"] = () => BoardScene(GameMode.ClassicMode);
			SceneManager.Table["BoomScene"] = () => BoardScene(GameMode.BoomMode);
			SceneManager.Table["RotateMode"] = () => BoardScene(GameMode.RotateMode);
			SceneManager.Table["gameover"] = GameOverScene;
		}

		/// <summary>A piece cell: its first child is the block the code scales, then the break effect and two more.</summary>
		static GameObject Cell(int color)
		{
			return Engine.CreateAsset("item" + color, go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(48, 48);
				go.AddComponent<Image>().sprite = Blank("item" + color, 48, 48);
				go.AddComponent<Item>();
				go.AddComponent<ItemPos>();
				foreach (string child in new[] { "block", "suipian", "light", "shadow" })
					Build.UI(go.transform, child, 0, 0, 3, 3).gameObject.SetActive(child == "block");
			});
		}

		/// <summary>The bomb: rings 0, 8 and 9 (BoomGuangQuan), its countdown text 1, break 2, body 5, explosion 6 and 7.</summary>
		static GameObject Bomb()
		{
			return Engine.CreateAsset("Boom", go =>
			{
				go.tag = "boom";
				go.AddComponent<RectTransform>();
				go.AddComponent<BoomItem>();
				go.AddComponent<DanXiao>();
				Image(go.transform, "guanquan", 0, 0, 60, 60).gameObject.AddComponent<BoomGuangQuan>();
				Text(go.transform, "Text", "10", 0, 0, 60, 60);
				for (int i = 2; i < 8; i++) Build.UI(go.transform, "part" + i).gameObject.SetActive(i == 5);
				Image(go.transform, "guanquan1", 0, 0, 60, 60).gameObject.AddComponent<BoomGuangQuan>();
				Image(go.transform, "guanquan2", 0, 0, 60, 60).gameObject.AddComponent<BoomGuangQuan>();
			});
		}

		static void BoardScene(GameMode mode)
		{
			Camera().gameObject.AddComponent<ShakeCamera>();
			RectTransform canvas = Canvas();
			GlobalInit();
			RectTransform bg = Image(canvas, "Bg", 0, 0, 720, 1280).rectTransform;
			if (mode != GameMode.HelpMode) bg.gameObject.AddComponent<SceneName>();
			bg.gameObject.AddComponent<DaoJuCountAd>();
			RectTransform board = Build.UI(bg, "SlotPanel");
			for (int i = 0; i < 100; i++)
			{
				Image slot = Image(board, "slot" + i, -266 + 60 * (i % 10), 351 - 60 * (i / 10), 56, 56);
				Image(slot.transform, "wfg", 0, 0, 60, 60).gameObject.SetActive(false);
				slot.gameObject.AddComponent<SetShdow>();
			}
			for (int i = 1; i <= 3; i++)
			{
				Image panel = Image(bg, "ItemPanel" + i, -199 + 199 * (i - 1), -372, 180, 180);
				panel.gameObject.AddComponent<ItemPanel>();
				if (mode == GameMode.RotateMode) panel.gameObject.AddComponent<RotateModeUI>();
			}
			if (sCells == null)
			{
				sCells = new GameObject[6];
				for (int c = 0; c < 6; c++) sCells[c] = Cell(c);
				sBomb = Bomb();
			}
			var change = bg.gameObject.AddComponent<ChangeObj>();
			change.item = sCells;
			change.boomObj = sBomb;
			var set = bg.gameObject.AddComponent<SetArray>();
			set.scoreText = Text(bg, "Score", "0", 0, 520);
			set.highScoreText = Text(bg, "HighScore", "0", 0, 580);
			// the mode's name and its score or best label in the player's language
			if (mode == GameMode.ClassicMode)
			{
				var look = canvas.gameObject.AddComponent<weltetix_ClassicMode>();
				look.mode = ModeTitle(canvas, out look.modeFather);
				look.Fraction = Label(bg, "Fraction", -120, 520, out look.Fraction_sprite);
			}
			else if (mode == GameMode.BoomMode)
			{
				var look = canvas.gameObject.AddComponent<weltetix_BombMode>();
				look.mode = ModeTitle(canvas, out look.modeFather);
				look.Best = Label(bg, "Best", -120, 580, out look.Best_sprite);
			}
			bg.gameObject.AddComponent<SlotPanel>().gameMode = mode;
			set.DaoJuMaskDan = Image(canvas, "DaoJuMaskDan", 0, 0, 720, 1280).gameObject;
			set.DaoJuMaskDan.AddComponent<WrongTouch>();
			set.DaoJuMaskDan.SetActive(false);
			set.DaoJuUIDan = Button(canvas, "DaoJuUIDan", 120, -560, set, "mDaoJu选中道具", 0).gameObject;
			set.DaoJuUIDuo = Button(canvas, "DaoJuUIDuo", 250, -560, set, "mDaoJu选中道具", 1).gameObject;
			if (mode != GameMode.HelpMode) Button(canvas, "Pause", -300, 560, set, "mPause暂停", null, 80, 80);
		}

		/// <summary>A board's title: the mode's name on an Image that DDPositionFrom places (with no reference set, at its offsets from the centre).</summary>
		static Text ModeTitle(Transform canvas, out Image father)
		{
			father = Image(canvas, "ModeTitle", 0, 0, 300, 60);
			father.gameObject.AddComponent<DDPositionFrom>();
			return Text(father.transform, "mode", "", 0, 0, 300, 60);
		}

		/// <summary>The result screen: the panel slides in from above with the score, the best score and the buttons.</summary>
		static void GameOverScene()
		{
			RectTransform canvas = Canvas("GameOverCanvas", 10);
			Image bg = Background(canvas, "bgImage");
			Image(bg.transform, "wait", 0, 0);
			RectTransform panel = Build.UI(canvas, "bgPanel", 0, 1280, 720, 1280);
			var over = panel.gameObject.AddComponent<GameOverClassic>();
			over.bg = bg;
			over.currentText = Text(panel, "currentText", "", 0, 200);
			over.highText = Text(panel, "highText", "", 0, 100);
			over.bestScore = Text(panel, "bestScore", "", 0, 300);
			over.bestScore.gameObject.SetActive(false);
			over.adText = Text(panel, "adText", "", 0, -100);
			// the title, the best label and the new best's art in the player's language
			var look = panel.gameObject.AddComponent<weltetix_GameOver>();
			look.Title = Image(panel, "Title", 0, 420, 400, 80);
			look.Title_sprite = Sprites("GameOverTitle");
			look.Best = Image(panel, "Best", -200, 100, 124, 50);
			look.Best_sprite = Sprites("Best");
			look.HeightMax = Image(over.bestScore.transform, "HeightMax", -200, 0, 124, 50);
			look.HeightMax_sprite = Sprites("HeightMax");
			over.lizi = new GameObject[0];
			over.lz = Build.UI(panel, "lz").gameObject;
			over.lz1 = Build.UI(panel, "lz1").gameObject;
			over.lz2 = Build.UI(panel, "lz2").gameObject;
			foreach (GameObject lz in new[] { over.lz, over.lz1, over.lz2 }) lz.SetActive(false);
			over.mty = Owl(panel, "GOowl", 0, 0);
			over.btnOn = Button(panel, "musicOn", 250, 450, over, "mMusicOff音乐按钮关").gameObject;
			over.btnOff = Button(panel, "musicOff", 250, 450, over, "mMusicOn音乐按钮开").gameObject;
			Button(panel, "continue", 0, -250, over, "m返回游戏界面");
			Button(panel, "again", -200, -400, over, "mAgainGame重新游戏");
			Button(panel, "home", 0, -400, over, "CloseBtn");
			Button(panel, "shop", 200, -400, over, "mShopBtn商店按钮");
			Button(panel, "help", -200, -550, over, "mHelp帮助按钮");
			Button(panel, "share", 0, -550, over, "mfenxiang分享按钮");
			Button(panel, "store", 200, -550, over, "mAppStore应用商店");
			var manager = panel.gameObject.AddComponent<GameOverManager>();
			manager.go = Build.UI(panel, "go", 0, 0).gameObject;
			manager.currentScore = Text(manager.go.transform, "currentScore", "", 0, 0);
			manager.go.SetActive(false);
			manager.Lgo = Build.UI(panel, "Lgo", 0, 0).gameObject;
			manager.LcurrentScore = Text(manager.Lgo.transform, "LcurrentScore", "", 0, 0);
			manager.Lgo.SetActive(false);
			manager.btnOn = over.btnOn;
			manager.btnOff = over.btnOff;
		}
	}
}
