// The rectangle level scenes: the time levels' select "TimeModeXuanGuan" (PageViewAI) and the endless
// levels' select "EndLessModeXuanGuan" (NPageView, NxuanGuan on each level button), both paging with
// DDPageView on "Scroll View"; the rounds "TimeMode" (TimeMode, TimePre) and "EndlessMode" (NTimeMode)
// on the rectangle board's scene; and the time round's result "gameoverjishi" (GameOverBtn,
// GameOverManager, weltetix_GameOverjishi).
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
			SceneManager.Table["gameoverjishi"] = TimeResultScene;
			SceneManager.Table["TimeMode"] = TimeRoundScene;
			SceneManager.Table["EndlessMode"] = EndlessRoundScene;
			SceneManager.Table["Ngameover"] = EndlessResultScene;
		}

		/// <summary>The endless level's result: NGameOverBtn slides in the panel of its outcome (NGG过关).</summary>
		static void EndlessResultScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			Image(canvas, "bg", 0, 0, 720, 1280);
			var result = canvas.gameObject.AddComponent<NGameOverBtn>();
			Image title;
			result.pos1 = ResultPanel(canvas, "lose", result, out title, "mAgainGame重新游戏", "m返回游戏界面", "CloseBtn关闭");
			result.pos2 = ResultPanel(canvas, "win1", result, out title, "mAgainGame重新游戏", "m下一关", "CloseBtn关闭按钮", "CloseBtn关闭");
			result.pos3 = ResultPanel(canvas, "win2", result, out title, "mAgainGame重新游戏", "m下一关", "CloseBtn关闭按钮", "CloseBtn关闭");
			result.targetScore = Text(canvas, "targetScore", "", 0, 450, 200, 50);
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
			Image(canvas, "bg", 0, 0, 720, 1280);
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
			Image(canvas, "bg", 0, 0, 720, 1280);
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
			look.Target = Image(canvas, "Target", -200, 460, 120, 37);
			look.Target.gameObject.AddComponent<DDPosition>();
			look.Target_sprite = Sprites("Target");
			round.targetScore = Text(look.Target.transform, "targetScore", "", 100, 0, 100, 40);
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

		/// <summary>The endless level's round: the rectangle board's scene with NTimeMode on its "Bg", the target and the obstacles' prefabs.</summary>
		static void EndlessRoundScene()
		{
			BoardScene(GameMode.EndlessMode);
			Transform canvas = GameObject.Find("Canvas").transform;
			var round = GameObject.Find("Bg").AddComponent<NTimeMode>();
			var look = canvas.gameObject.AddComponent<weltetix_EndlessMode>();
			look.Target = Image(canvas, "Target", -200, 460, 120, 37);
			look.Target.gameObject.AddComponent<DDPosition>();
			look.Target_sprite = Sprites("Target");
			round.targetScore = Text(look.Target.transform, "targetScore", "", 100, 0, 100, 40);
			round.TargetPanel = Build.UI(canvas, "TargetPanel", 0, 0, 720, 1280).gameObject;
			round.targetbg = Image(round.TargetPanel.transform, "targetbg", 0, 0, 750, 100).gameObject;
			round.targetbgText = Text(round.TargetPanel.transform, "targetText", "", -750, 0, 400, 80).gameObject;
			round.TargetPanel.SetActive(false);
			round.ublock = new[] { Block("uBlock") };
			round.block = new GameObject[6];
			for (int i = 0; i < 6; i++) round.block[i] = Block("Block" + i);
		}

		/// <summary>A result panel above the screen (y 1280) that GameOverBtn slides in, with its title and buttons.</summary>
		static RectTransform ResultPanel(RectTransform canvas, string name, MonoBehaviour buttons, out Image title, params string[] methods)
		{
			RectTransform panel = Build.UI(canvas, name, 0, 1280, 640, 900);
			title = Image(panel, "Title", 0, 380, 400, 80);
			string[] names = { "again", "next", "continue", "close", "home" };
			string[] all = { "mAgainGame重新游戏", "m下一关", "m返回游戏界面", "CloseBtn关闭按钮", "CloseBtn关闭" };
			for (int i = 0; i < all.Length; i++)
				if (System.Array.IndexOf(methods, all[i]) >= 0) Button(panel, names[i], -240 + 120 * i, -300, buttons, all[i], null, 100, 100);
			return panel;
		}

		static void TimeResultScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			Image(canvas, "bg", 0, 0, 720, 1280);
			var result = canvas.gameObject.AddComponent<GameOverBtn>();
			var look = canvas.gameObject.AddComponent<weltetix_GameOverjishi>();
			look.GameOver = new Image[1];
			look.Wonderful = new Image[1];
			look.Succeed = new Image[1];
			result.pos1 = ResultPanel(canvas, "lose", result, out look.GameOver[0], "mAgainGame重新游戏", "m返回游戏界面", "CloseBtn关闭");
			result.pos2 = ResultPanel(canvas, "win1", result, out look.Wonderful[0], "mAgainGame重新游戏", "m下一关", "CloseBtn关闭按钮", "CloseBtn关闭");
			result.pos3 = ResultPanel(canvas, "win2", result, out look.Succeed[0], "mAgainGame重新游戏", "m下一关", "CloseBtn关闭按钮", "CloseBtn关闭");
			look.GSprite = Sprites("GameOver");
			look.WSprite = Sprites("Wonderful");
			look.SSprite = Sprites("Succeed");
			result.targetScore = Text(canvas, "targetScore", "", 0, 450, 200, 50);

			var manager = canvas.gameObject.AddComponent<GameOverManager>();
			manager.go = Build.UI(canvas, "score", 0, 520, 300, 60).gameObject;
			manager.currentScore = Text(manager.go.transform, "currentScore", "", 0, 0, 200, 50);
			manager.Lgo = Build.UI(canvas, "Lscore", 0, 520, 300, 60).gameObject;
			manager.LcurrentScore = Text(manager.Lgo.transform, "LcurrentScore", "", 0, 0, 200, 50);
			manager.btnOn = Button(canvas, "musicOn", -270, -560, manager, "mMusicOff音乐按钮关", null, 80, 80).gameObject;
			manager.btnOff = Button(canvas, "musicOff", -270, -560, manager, "mMusicOn音乐按钮开", null, 80, 80).gameObject;
			manager.btnOff.SetActive(false);
			Button(canvas, "share", -90, -560, manager, "mfenxiang分享按钮", null, 80, 80);
			Button(canvas, "shop", 90, -560, manager, "mShopBtn商店按钮", null, 80, 80);
			Button(canvas, "help", 270, -560, manager, "mHelp帮助按钮", null, 80, 80);
		}
	}
}
