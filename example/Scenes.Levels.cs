// The rectangle level scenes: the time levels' select "TimeModeXuanGuan" (PageViewAI) and the endless
// levels' select "EndLessModeXuanGuan" (NPageView, NxuanGuan on each level button), both paging with
// DDPageView on "Scroll View"; the rounds "TimeMode" (TimeMode, TimePre) and "EndlessMode" (NTimeMode)
// on the rectangle board's scene; and the results "gameoverjishi" (GameOverBtn, weltetix_GameOverjishi) and
// "Ngameover" (NGameOverBtn, weltetix_EndlessGameOver), both with GameOverManager.
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static partial void RegisterLevels()
		{
			SceneManager.Table["TimeModeXuanGuan"] = TimeLevelsScene;
			SceneManager.Table["EndLessModeXuanGuan"] = EndlessLevelsScene;
			SceneManager.Table["gameoverjishi"] = () => ResultScene(false);
			SceneManager.Table["TimeMode"] = TimeRoundScene;
			SceneManager.Table["EndlessMode"] = EndlessRoundScene;
			SceneManager.Table["Ngameover"] = () => ResultScene(true);
		}

		/// <summary>The pages' "Scroll View": a ScrollRect with its Viewport and Content and DDPageView, which makes the six pages.</summary>
		static void PageView(RectTransform canvas)
		{
			RectTransform view = Build.UI(canvas, "Scroll View", 0, 0, 720, 900);
			var scroll = view.gameObject.AddComponent<ScrollRect>();
			scroll.viewport = Build.UI(view, "Viewport", 0, 0, 720, 900);
			scroll.content = Build.UI(scroll.viewport, "Content", 0, 0, 720, 900);
			view.gameObject.AddComponent<DDPageView>();
		}

		/// <summary>A time level button: the number under its first child, the cover second; a click goes to PageViewAI.</summary>
		static GameObject TimeLevelButton(PageViewAI levels)
		{
			return Engine.CreateAsset("LevelBtn", go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
				go.AddComponent<Button>().targetGraphic = go.AddComponent<Image>();
				go.GetComponent<Button>().onClick.AddPersistentListener(levels, "mButtonClick");
				Text(Build.UI(go.transform, "bg", 0, 0, 120, 120), "Text", "", 0, 0, 80, 50);
				// the cover takes the taps of a locked level
				Button(go.transform, "cover", 0, 0, null, null, null, 120, 120);
			});
		}

		static void TimeLevelsScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			GlobalInit();
			Background(canvas);
			PageView(canvas);
			var levels = Build.UI(canvas, "xuanguanGam", 0, 0, 0, 0).gameObject.AddComponent<PageViewAI>();
			levels.BtnObj = TimeLevelButton(levels);
		}

		/// <summary>An endless level button: NxuanGuan on its first child (number, one-star and two-star marks under it,
		/// shown by the saved result), the cover second.</summary>
		static GameObject EndlessLevelButton()
		{
			return Engine.CreateAsset("NLevelBtn", go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
				RectTransform level = Image(go.transform, "level", 0, 0, 120, 120).rectTransform;
				level.gameObject.AddComponent<NxuanGuan>();
				Text(level, "Text", "", 0, 0, 80, 50).gameObject.SetActive(false);
				Image(level, "star1", 0, -40, 60, 30).gameObject.SetActive(false);
				Image(level, "star2", 0, -40, 60, 30).gameObject.SetActive(false);
				Image(go.transform, "cover", 0, 0, 120, 120);
			});
		}

		static void EndlessLevelsScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			GlobalInit();
			Background(canvas);
			PageView(canvas);
			Build.UI(canvas, "xuanguanGam", 0, 0, 0, 0).gameObject.AddComponent<NPageView>().BtnObj = EndlessLevelButton();
		}

		/// <summary>A board piece on a slot: its model first, a second part, and the frame the round shows third.</summary>
		static GameObject Block(string name)
		{
			return Engine.CreateAsset(name, go =>
			{
				go.AddComponent<RectTransform>();
				Image(go.transform, "model", 0, 0, 60, 60);
				Image(go.transform, "shadow", 0, 0, 60, 60);
				Image(go.transform, "frame", 0, 0, 64, 64).gameObject.SetActive(false);
			});
		}

		/// <summary>The time round: the rectangle board's scene with TimeMode on its "Bg", the time, the target and the gimmicks' prefabs.</summary>
		static void TimeRoundScene()
		{
			BoardScene(GameMode.TimedMode);
			Transform canvas = GameObject.Find("Canvas").transform;
			var round = GameObject.Find("Bg").AddComponent<TimeMode>();
			Text time = Text(canvas, "Time", "TIME:01:00", 0, 520, 240, 50);
			round.timeText = time;
			round.timeAnimation = time.gameObject;
			round.timefaguang = Text(time.transform, "faguang", "", 0, 0, 240, 50);
			var look = canvas.gameObject.AddComponent<weltetix_TimeMode>();
			look.timeText = time;
			round.targetScore = Target(canvas, out look.Target, out look.Target_sprite);
			round.TargetPanel = Build.UI(canvas, "TargetPanel", 0, 0, 720, 1280).gameObject;
			round.targetbg = Image(round.TargetPanel.transform, "targetbg", 0, 0, 750, 100).gameObject;
			round.targetbgText = Text(round.TargetPanel.transform, "targetText", "", -750, 0, 400, 80).gameObject;
			round.TargetPanel.SetActive(false);
			round.addtimepref15 = Image(canvas, "+15s", 0, 1280, 120, 60).gameObject;
			round.ublock = new[] { Block("uBlock") };
			round.block = new GameObject[6];
			for (int i = 0; i < 6; i++) round.block[i] = Block("Block" + i);
			round.timeItem = Engine.CreateAsset("timeItem", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); go.AddComponent<TimePre>(); });
			round.jax = new[] { 5, 5, 5, 5, 5, 5, 5, 5 };
			round.addTime = 5;
		}

		/// <summary>A round's target: its label in the player's language (placed by DDPosition) and the score to reach on it.</summary>
		static Text Target(Transform canvas, out Image label, out Sprite[] sprites)
		{
			label = Label(canvas, "Target", -200, 460, out sprites);
			return Text(label.transform, "targetScore", "", 100, 0, 100, 40);
		}

		/// <summary>A label that DDPosition places, with its English and Chinese sprites for its weltetix.</summary>
		static Image Label(Transform parent, string name, float x, float y, out Sprite[] sprites)
		{
			Image label = Image(parent, name, x, y, 120, 37);
			label.gameObject.AddComponent<DDPosition>();
			sprites = Sprites(name);
			return label;
		}

		/// <summary>The endless level's round: the rectangle board's scene with NTimeMode on its "Bg", the target and the obstacles' prefabs.</summary>
		static void EndlessRoundScene()
		{
			BoardScene(GameMode.EndlessMode);
			Transform canvas = GameObject.Find("Canvas").transform;
			var round = GameObject.Find("Bg").AddComponent<NTimeMode>();
			var look = canvas.gameObject.AddComponent<weltetix_EndlessMode>();
			round.targetScore = Target(canvas, out look.Target, out look.Target_sprite);
			round.TargetPanel = Build.UI(canvas, "TargetPanel", 0, 0, 720, 1280).gameObject;
			round.targetbg = Image(round.TargetPanel.transform, "targetbg", 0, 0, 750, 100).gameObject;
			round.targetbgText = Text(round.TargetPanel.transform, "targetText", "", -750, 0, 400, 80).gameObject;
			round.TargetPanel.SetActive(false);
			round.ublock = new[] { Block("uBlock") };
			round.block = new GameObject[6];
			for (int i = 0; i < 6; i++) round.block[i] = Block("Block" + i);
		}

		/// <summary>The panels of a level's outcome (lose, win1, win2) above the screen (y 1280) that the result slides in,
		/// each with its title and buttons: a lost level goes on (continue), a won one to the next level or back to it (close).</summary>
		static RectTransform[] ResultPanels(RectTransform canvas, MonoBehaviour buttons, Image[] titles)
		{
			string[] names = { "again", "next", "continue", "close", "home" };
			string[] all = { "mAgainGame重新游戏", "m下一关", "m返回游戏界面", "CloseBtn关闭按钮", "CloseBtn关闭" };
			var panels = new RectTransform[3];
			for (int k = 0; k < 3; k++)
			{
				panels[k] = Build.UI(canvas, k == 0 ? "lose" : "win" + k, 0, 1280, 640, 900);
				titles[k] = Image(panels[k], "Title", 0, 380, 400, 80);
				for (int i = 0; i < all.Length; i++)
					if (i == 0 || i == 4 || (k == 0) == (i == 2)) Button(panels[k], names[i], -240 + 120 * i, -300, buttons, all[i], null, 100, 100);
			}
			return panels;
		}

		/// <summary>A result's titles (lose, win1, win2) in the player's language: weltetix_EndlessGameOver on an endless
		/// result, weltetix_GameOverjishi on a time one, with their English and Chinese sprites.</summary>
		static void ResultTitles(GameObject go, bool endless, Image[] titles)
		{
			if (endless)
			{
				var look = go.AddComponent<weltetix_EndlessGameOver>();
				Titles(titles, out look.GameOver, out look.GSprite, out look.Wonderful, out look.WSprite, out look.Succeed, out look.SSprite);
			}
			else
			{
				var look = go.AddComponent<weltetix_GameOverjishi>();
				Titles(titles, out look.GameOver, out look.GSprite, out look.Wonderful, out look.WSprite, out look.Succeed, out look.SSprite);
			}
		}

		/// <summary>A result's titles (lose, win1, win2) with their English and Chinese sprites, for its weltetix.</summary>
		static void Titles(Image[] titles, out Image[] gameOver, out Sprite[] g, out Image[] wonderful, out Sprite[] w, out Image[] succeed, out Sprite[] su)
		{
			gameOver = new[] { titles[0] };
			wonderful = new[] { titles[1] };
			succeed = new[] { titles[2] };
			g = Sprites("GameOver");
			w = Sprites("Wonderful");
			su = Sprites("Succeed");
		}

		/// <summary>A level's result: GameOverBtn (time levels) or NGameOverBtn (endless levels) slides in the panel of its
		/// outcome, whose titles weltetix_GameOverjishi or weltetix_EndlessGameOver show in the player's language; GameOverManager
		/// shows the score and holds the music, share, shop and help buttons.</summary>
		static void ResultScene(bool endless)
		{
			Camera();
			RectTransform canvas = Canvas();
			Background(canvas);
			var titles = new Image[3];
			MonoBehaviour result = endless ? (MonoBehaviour)canvas.gameObject.AddComponent<NGameOverBtn>() : canvas.gameObject.AddComponent<GameOverBtn>();
			RectTransform[] pos = ResultPanels(canvas, result, titles);
			Text target = Text(canvas, "targetScore", "", 0, 450, 200, 50);
			if (endless) { var r = (NGameOverBtn)result; r.pos1 = pos[0]; r.pos2 = pos[1]; r.pos3 = pos[2]; r.targetScore = target; }
			else { var r = (GameOverBtn)result; r.pos1 = pos[0]; r.pos2 = pos[1]; r.pos3 = pos[2]; r.targetScore = target; }
			ResultTitles(canvas.gameObject, endless, titles);

			var manager = canvas.gameObject.AddComponent<GameOverManager>();
			manager.go = Build.UI(canvas, "score", 0, 520, 300, 60).gameObject;
			manager.currentScore = Text(manager.go.transform, "currentScore", "", 0, 0, 200, 50);
			manager.Lgo = Build.UI(canvas, "Lscore", 0, 520, 300, 60).gameObject;
			manager.LcurrentScore = Text(manager.Lgo.transform, "LcurrentScore", "", 0, 0, 200, 50);
			// the time result's owl flies out of the score onto the screen
			if (!endless) Owl(manager.go.transform, "jishiowl", 0, 0);
			ResultButtons(canvas, manager);
		}

		/// <summary>A level result's music, share, shop and help buttons along the bottom, wired to its GameOverManager.</summary>
		static void ResultButtons(Transform parent, GameOverManager manager)
		{
			manager.btnOn = Button(parent, "musicOn", -270, -560, manager, "mMusicOff音乐按钮关", null, 80, 80).gameObject;
			manager.btnOff = Button(parent, "musicOff", -270, -560, manager, "mMusicOn音乐按钮开", null, 80, 80).gameObject;
			manager.btnOff.SetActive(false);
			Button(parent, "share", -90, -560, manager, "mfenxiang分享按钮", null, 80, 80);
			Button(parent, "shop", 90, -560, manager, "mShopBtn商店按钮", null, 80, 80);
			Button(parent, "help", 270, -560, manager, "mHelp帮助按钮", null, 80, 80);
		}
	}
}
