// The menu scenes: "main" (MainPanelButton, MainUI, weltetix_Main, SceneName, SignInTime, the title's
// MainTittleAnimation1 and the kept DontDestroy object), the daily sign-in "signin", the mode pickers
// "juxingxuanguan" and "liubianxingxuanguan", the "shop" and the game's "pause" popup, with the owls
// (MTYAnimation) of the sign-in and the shop, the sounds they play and the project's user layers (Tags
// and Layers settings) that the popup layers of DDLayerMask look up.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Register calls this before the board, level, hexagon, help and library parts. It maps
		/// six scene names to the methods below that build them.
		/// </summary>
		static partial void RegisterMenus()
		{
			SceneManager.Table["main"] = MainScene;
			SceneManager.Table["signin"] = SigninScene;
			SceneManager.Table["juxingxuanguan"] = JuxingScene;
			SceneManager.Table["liubianxingxuanguan"] = LiubianScene;
			SceneManager.Table["shop"] = ShopScene;
			SceneManager.Table["pause"] = PauseScene;
		}

		/// <summary>A sprite pair: [0] English, [1] Chinese.</summary>
		static Sprite[] Sprites(string name) { return new[] { Blank(name + "_en"), Blank(name + "_cn") }; }

		/// <summary>
		/// The order of steps matters here. KeptObject must run before the Find on the next lines,
		/// and the kept buttons must exist before MainPanelButton and MainUI are pointed at them.
		/// </summary>
		static void MainScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			GlobalInit();
			KeptObject();
			// KeptObject returns early when any object named "DontDestroy" already exists, so on a
			// later visit to main this Find returns that earlier object rather than a new one.
			DontDestroy keep = GameObject.Find("DontDestroy").GetComponent<DontDestroy>();
			canvas.gameObject.AddComponent<SceneName>();
			var menu = canvas.gameObject.AddComponent<MainPanelButton>();
			// The two sign-in icons belong to the kept object, not to this scene's canvas, so
			// their clicks are wired here in code to this scene's MainPanelButton; signBtn1 starts
			// inactive (KeptObject).
			foreach (GameObject sign in new[] { keep.signBtn, keep.signBtn1 })
				sign.GetComponent<Button>().onClick.AddPersistentListener(menu, "mSignInBtn签到按钮");

			// MainUI gets the Image of the same two kept buttons that MainPanelButton answers.
			var ui = canvas.gameObject.AddComponent<MainUI>();
			ui.signBtn = keep.signBtn.GetComponent<Image>();
			ui.signBtn1 = keep.signBtn1.GetComponent<Image>();
			// The sign-in time group sits just below the sign icons at (-250, 420). Its clock
			// starts hidden, and SignInTime sits on a child with a Text that starts as "Sign in".
			RectTransform signTime = Build.UI(canvas, "SignTime", -250, 420, 200, 40);
			Image(signTime, "clock", -80, 0, 30, 30).gameObject.SetActive(false);
			Text(Build.UI(signTime, "SignInTime", 0, 0, 160, 40).gameObject.AddComponent<SignInTime>().transform, "Text", "Sign in", 0, 0, 160, 40);

			// The title's English and Chinese sprites come in the pair Sprites builds, [0] English
			// and [1] Chinese. The four stars are children placed at the title's centre.
			var main = canvas.gameObject.AddComponent<weltetix_Main>();
			main.Title = Image(canvas, "Title", 0, 380, 664, 387);
			main.Title.gameObject.AddComponent<MainTittleAnimation1>();
			main.TSprite = Sprites("Title");
			main.XingXing = new Image[4];
			for (int i = 0; i < 4; i++) main.XingXing[i] = Image(main.Title.transform, "xing" + i, 0, 0, 40, 40);
			// tittle1 is the same object as weltetix_Main's Title, so the two components share it.
			ui.tittle1 = main.Title.gameObject;
			ui.pos = Build.UI(canvas, "pos", 0, 0, 0, 0).gameObject;

			// Each main button's click goes to the MainPanelButton handler named in the call;
			// MainUI only gets the button's Image.
			ui.juxingBtn = Button(canvas, "juxing", -150, 60, menu, "mJuXBtn矩形选关按钮", null, 240, 240).image;
			ui.liubianBtn = Button(canvas, "liubian", 150, 60, menu, "mLiuXBtn六边形选关按钮", null, 240, 240).image;
			ui.randomGuanqia = Button(canvas, "random", 0, -160, menu, "RandomGuanQia随机关卡", null, 240, 120).image;
			Image(ui.randomGuanqia.transform, "light", 0, 0, 240, 120);
			ui.shopBtn = Button(canvas, "shop", -150, -350, menu, "mShopBtn商店按钮").image;
			ui.ShopButton = Image(ui.shopBtn.transform, "ShopButton", 0, -70, 100, 30);
			ui.helpBtn = Button(canvas, "help", 150, -350, menu, "mHelp帮助按钮").image;
			ui.HelpButton = Image(ui.helpBtn.transform, "HelpButton", 0, -70, 100, 30);
			// Both music buttons sit at the same spot (-270, -540). The musicOn object is wired to
			// the off handler and musicOff to the on handler, and neither is hidden here.
			ui.musciBtnOn = Button(canvas, "musicOn", -270, -540, menu, "mMusicOff音乐按钮关", null, 80, 80).image;
			ui.musicBtnOff = Button(canvas, "musicOff", -270, -540, menu, "mMusicOn音乐按钮开", null, 80, 80).image;
			// MainPanelButton gets the same two music objects that MainUI holds.
			menu.btnOn = ui.musciBtnOn.gameObject;
			menu.btnOff = ui.musicBtnOff.gameObject;
			ui.ziti = Button(canvas, "moreGames", -90, -540, menu, "mAppStore应用商店", null, 80, 80).image;
			ui.lianjie = Button(canvas, "share", 90, -540, menu, "mfenxiang分享按钮", null, 80, 80).image;
			ui.pinglun = Button(canvas, "rate", 270, -540, menu, "OnCommentariesButtonClick评论", null, 80, 80).image;
			// The order is a marker at the title's position (0, 380) with no size, then the
			// rectangle, hexagon, random, shop and help buttons.
			ui.obj = new[] { Build.UI(canvas, "titlePos", 0, 380, 0, 0).gameObject, ui.juxingBtn.gameObject, ui.liubianBtn.gameObject, ui.randomGuanqia.gameObject, ui.shopBtn.gameObject, ui.helpBtn.gameObject };

			// the sign-in rewards of the week, labelled in the player's language
			RectTransform rewards = Build.UI(canvas, "rewards", 0, -450, 700, 60);
			// There are seven day labels 100 apart, starting at x -300, so day1 is at -300 and
			// day7 is at 300.
			main.DaojuText = new Text[7];
			for (int i = 0; i < 7; i++) main.DaojuText[i] = Text(rewards, "day" + (i + 1), "", -300 + 100 * i, 0, 100, 40);
		}

		/// <summary>The owl mascot: its Animator, played by MTYAnimation after the owl's name.</summary>
		static GameObject Owl(Transform parent, string name, float x, float y)
		{
			// The owl gets no size of its own, only a position under its parent.
			GameObject owl = Build.UI(parent, name, x, y).gameObject;
			owl.AddComponent<Animator>();
			owl.AddComponent<MTYAnimation>();
			return owl;
		}

		/// <summary>A flying reward copy: a Text on the root, the prop icon(s) on the children.</summary>
		static GameObject Reward(string name, string text, params string[] icons)
		{
			// The lambda builds the template once, and the returned object is what the caller
			// stores as its prefab.
			return Engine.CreateAsset(name, go =>
			{
				go.AddComponent<RectTransform>();
				go.AddComponent<Text>().text = text;
				// Each icon is a 60x60 child at the root's centre, so with more than one icon they
				// overlap.
				foreach (string icon in icons) Image(go.transform, icon, 0, 0, 60, 60);
			});
		}

		static void SigninScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			var sign = canvas.gameObject.AddComponent<Sign>();
			sign.bgPanel = Background(canvas);
			// The panel starts at y 1280, above the screen, in the same way as the result, shop
			// and pause panels.
			RectTransform panel = Build.UI(canvas, "SignPanel", 0, 1280, 640, 900);
			sign.pos = panel;
			var look = canvas.gameObject.AddComponent<weltetix_Signin>();
			look.Title = Image(panel, "Title", 0, 400, 400, 80);
			look.Title_sprite = Sprites("SignTitle");
			look.Day = Image(panel, "Day", 0, 300, 300, 50);
			look.Day_sprite = Sprites("Day");
			RectTransform bar = Build.UI(panel, "TimeBar", 0, -380, 300, 50);
			Image(bar, "clock", -120, 0, 40, 40).gameObject.SetActive(false);
			// Signin has eight slots: [0] is this time label and [1] to [7] are the day marks
			// filled in the loop below.
			Text label = Text(Build.UI(bar, "SignInTime", 0, 0, 200, 50).gameObject.AddComponent<SignInTime>().transform, "Text", "Sign in", 0, 0, 200, 50);
			look.Signin = new Text[8];
			look.Signin[0] = label;
			sign.daojutext = Text(panel, "daojutext", "", 0, -300, 500, 40);
			Owl(panel, "signowl", 220, 330);

			var stamps = new GameObject[7];
			var marks = new Text[7];
			var gets = new GameObject[7];
			for (int k = 1; k <= 7; k++)
			{
				// For days 1 to 6 this makes a three-column grid. x is -200, 0 or 200 from
				// (k-1)%3, and y is 160 for days 1–3 and -10 for days 4–6 because (k-1)/3 is 1.
				// Day 7 sits alone at (0, -180).
				float x = k == 7 ? 0 : -200 + 200 * ((k - 1) % 3), y = k == 7 ? -180 : 160 - 170 * ((k - 1) / 3);
				// Each day calls its own handler, "mBtnClick签到按钮" followed by the day number.
				Button(panel, "day" + k, x, y, sign, "mBtnClick签到按钮" + k, null, 160, 150);
				stamps[k - 1] = Image(panel, "signed" + k, x, y, 100, 100).gameObject;
				stamps[k - 1].SetActive(false);
				// The same Text is the Sign mark and weltetix_Signin's Signin[k], placed 60 above
				// its day and hidden at first.
				marks[k - 1] = look.Signin[k] = Text(panel, "timePre" + k, "", x, y + 60, 100, 30);
				marks[k - 1].gameObject.SetActive(false);
				// Odd days (1, 3, 5, 7) fly in a danxiao icon and even days (2, 4, 6) a duoxiao
				// icon, each with "+1".
				gets[k - 1] = k % 2 == 1 ? Reward("get" + k, "+1", "danxiao") : Reward("get" + k, "+1", "duoxiao");
			}
			// Sign keeps one field per day, so the arrays are copied out with index k-1 going to
			// field k.
			sign.signed1 = stamps[0]; sign.signed2 = stamps[1]; sign.signed3 = stamps[2]; sign.signed4 = stamps[3];
			sign.signed5 = stamps[4]; sign.signed6 = stamps[5]; sign.signed7 = stamps[6];
			sign.timePre1 = marks[0]; sign.timePre2 = marks[1]; sign.timePre3 = marks[2]; sign.timePre4 = marks[3];
			sign.timePre5 = marks[4]; sign.timePre6 = marks[5]; sign.timePre7 = marks[6];
			sign.get1 = gets[0]; sign.get2 = gets[1]; sign.get3 = gets[2]; sign.get4 = gets[3];
			sign.get5 = gets[4]; sign.get6 = gets[5]; sign.get7 = gets[6];
			Button(panel, "close", 280, 420, sign, "mCloseBtn", null, 80, 80);
		}

		/// <summary>A mode picker: the panel that slides in from the right with its title, four mode buttons and their labels
		/// (English and Chinese sprites) and the close button.</summary>
		static void Picker(RectTransform canvas, MonoBehaviour picker, out Image[] titles, out Sprite[] cn, out Sprite[] en)
		{
			// The panel was already created when Picker's argument was evaluated, so the
			// background would draw over it. Moving the background to first sibling puts it
			// behind.
			Background(canvas).transform.SetAsFirstSibling();
			// The cast relies on the picker sitting on a UI object; both callers create it with
			// Build.UI.
			var panel = (RectTransform)picker.transform;
			string[] modes = { "classic", "bomb", "rotate", "time" };
			string[] methods = { "OnClassicBtn普通按钮", "OnBobmBtn爆炸按钮", "OnRotateBtn旋转按钮", "OnPuzzleBtn时间按钮" };
			// titles[0] is the panel title and titles[1] to [4] are the mode labels 100 below each
			// button. Classic is at (-150, 150), bomb at (150, 150), rotate at (-150, -150) and
			// time at (150, -150).
			titles = new[] { Image(panel, "Title", 0, 400, 400, 80), null, null, null, null };
			for (int i = 0; i < 4; i++)
				titles[i + 1] = Image(Button(panel, modes[i], i % 2 == 0 ? -150 : 150, i < 2 ? 150 : -150, picker, methods[i], null, 240, 240).transform, "label", 0, -100, 160, 40);
			Button(panel, "close", 280, 420, picker, "OnCloseBtn关闭按钮", null, 80, 80);
			// The out order is cn then en, and both callers pass their Title_sprite_cn first to
			// match.
			cn = new Sprite[5];
			en = new Sprite[5];
			// Sprite names come from the object names, so the four mode labels all give "label_en"
			// and "label_cn".
			for (int i = 0; i < 5; i++) { en[i] = Blank(titles[i].name + "_en"); cn[i] = Blank(titles[i].name + "_cn"); }
		}

		static void JuxingScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			var look = canvas.gameObject.AddComponent<weltetix_Juxingxuanguan>();
			// ChoosePanel starts at x 961, right of the screen, and ShowChooseScene on it is both
			// the picker and the target of the button clicks.
			Picker(canvas, Build.UI(canvas, "ChoosePanel", 961, 0, 640, 900).gameObject.AddComponent<ShowChooseScene>(), out look.Title, out look.Title_sprite_cn, out look.Title_sprite_en);
		}

		static void LiubianScene()
		{
			// The canvas comes before the camera here, so the camera can be put under it.
			RectTransform canvas = Canvas();
			// DDLayerMask gives the popup's camera, under its canvas, the popup layer
			Camera().transform.SetParent(canvas, false);
			var look = canvas.gameObject.AddComponent<weltetix_Liubianxingxuanguan>();
			Picker(canvas, Build.UI(canvas, "ChoosePanel", 961, 0, 640, 900).gameObject.AddComponent<LShowChooseMode>(), out look.Title, out look.Title_sprite_cn, out look.Title_sprite_en);
		}

		/// <summary>A shop grant's fly-in: the prop icon and its count, each fading out (shopItemFade).</summary>
		static GameObject ShopGet(string name, string icon, string count)
		{
			// The icon and the count each fade through their own shopItemFade.
			return Engine.CreateAsset(name, go =>
			{
				go.AddComponent<RectTransform>();
				Image(go.transform, icon, 0, 0, 60, 60).gameObject.AddComponent<shopItemFade>();
				Text(go.transform, "count", count, 60, 0, 80, 40).gameObject.AddComponent<shopItemFade>();
			});
		}

		static void ShopScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			Background(canvas);
			RectTransform panel = Build.UI(canvas, "ShopPanel", 0, 1280, 640, 900);
			// Unlike the sign-in scene, the shop's components sit on the panel and not on the
			// canvas.
			var shop = panel.gameObject.AddComponent<ShopBtn>();
			var look = panel.gameObject.AddComponent<weltetix_Shop>();
			look.Title = Image(panel, "Title", 0, 400, 400, 80);
			look.Title_sprite = Sprites("ShopTitle");
			Owl(panel, "shopowl", 220, 330);
			RectTransform items = Build.UI(panel, "Panel", 0, 0, 600, 700);
			// The two price buttons show "item01" and "item02" and buy the single-clear and
			// multi-clear props. The two ad buttons below have no text.
			Text(Button(items, "jiage1", 150, 150, shop, "BuyBtn单消", null, 200, 80).transform, "Text", "item01", 0, 0, 200, 80);
			Text(Button(items, "jiage2", 150, -50, shop, "BuyBtn多消", null, 200, 80).transform, "Text", "item02", 0, 0, 200, 80);
			Button(items, "ad1", 150, -200, shop, "BoFangAD广告单消", null, 200, 80);
			Button(items, "ad2", 150, -320, shop, "BoFangAD广告多消", null, 200, 80);
			// Buying gives a "+4" fly-in for each prop, and an ad gives a "+1" one; daoju1 goes
			// with the single-clear buttons and daoju2 with the multi-clear ones.
			shop.get1 = ShopGet("get1", "daoju1", "+4");
			shop.get2 = ShopGet("get2", "daoju2", "+4");
			shop.get3 = ShopGet("get3", "daoju1", "+1");
			shop.get4 = ShopGet("get4", "daoju2", "+1");
			Button(panel, "close", 280, 420, shop, "CloseBtn", null, 80, 80);
		}

		static void PauseScene()
		{
			Camera();
			RectTransform canvas = Canvas();
			Background(canvas);
			RectTransform panel = Build.UI(canvas, "PausePanel", 0, 1280, 640, 900);
			var pause = panel.gameObject.AddComponent<PauseBtn>();
			var look = panel.gameObject.AddComponent<weltetix_Pause>();
			look.Title = Image(panel, "Title", 0, 400, 400, 80);
			look.Title_sprite = Sprites("PauseTitle");
			Button(panel, "resume", 0, 200, pause, "On返回游戏", null, 300, 100);
			Button(panel, "restart", 0, 50, pause, "OnChongxin重新", null, 300, 100);
			Button(panel, "home", 0, -100, pause, "mMain主界面", null, 300, 100);
			// Both music buttons share one position and call the same handler, mMusic音乐, and
			// PauseBtn gets both objects.
			pause.btnOn = Button(panel, "musicOn", -100, -280, pause, "mMusic音乐", null, 100, 100).gameObject;
			pause.btnOff = Button(panel, "musicOff", -100, -280, pause, "mMusic音乐", null, 100, 100).gameObject;
			Button(panel, "share", 100, -280, pause, "mfenxiang分享按钮", null, 100, 100);
		}
	}
}
