// The "help" scene: the tutorials on the rectangle board of the board scenes in help mode. "Bg"
// also holds Help and weltetix_Help (the five lesson texts), the lesson panels and finger hints (HelpShouZhi,
// HelpShouzhiAnimation), the back and enter-game buttons, the prop lesson's two prop buttons.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static partial void RegisterHelp()
		{
			UnityEngine.SceneManagement.SceneManager.Table["help"] = HelpScene;
		}

		/// <summary>A finger hint: pulses (HelpShouzhiAnimation) and, where its name says a path, moves along it (HelpShouZhi).</summary>
		static GameObject Finger(Transform parent, string name, float x, float y, bool moves, bool active)
		{
			GameObject go = Image(parent, name, x, y, 60, 80).gameObject;
			go.AddComponent<HelpShouzhiAnimation>();
			if (moves) go.AddComponent<HelpShouZhi>();
			go.SetActive(active);
			return go;
		}

		static void HelpScene()
		{
			BoardScene(GameMode.HelpMode);
			Transform canvas = GameObject.Find("Canvas").transform;
			Transform bg = canvas.Find("Bg");
			var help = bg.gameObject.AddComponent<Help>();

			// the lesson texts, in the player's language
			var texts = bg.gameObject.AddComponent<weltetix_Help>();
			help.text1 = Text(bg, "text1", "", 0, 480, 600, 80);
			help.text2 = Text(bg, "text2", "", 0, 480, 600, 80);
			help.bombText = Text(bg, "bombText", "", 0, 480, 600, 80);
			help.rotateText = Text(bg, "rotateText", "", 0, 480, 600, 80);
			help.daojuText = Text(bg, "daojuText", "", 0, 480, 600, 80);
			texts.solt = new[] { help.text1, help.text2, help.bombText, help.rotateText, help.daojuText };
			foreach (Text t in new[] { help.text2, help.bombText, help.rotateText, help.daojuText }) t.gameObject.SetActive(false);

			// the row and column lessons: their marks and the cells they start from
			help.row = Image(bg, "row", -11, 70, 600, 60);
			help.col = Image(bg, "col", -5, 70, 60, 600);
			help.row.gameObject.SetActive(false);
			help.col.gameObject.SetActive(false);
			help.slotPanel棋盘1 = Image(bg, "slotPanel棋盘1", 0, 80, 600, 600).gameObject;
			help.slotPanel棋盘2 = Image(bg, "slotPanel棋盘2", 0, 80, 600, 600).gameObject;
			help.shouzhi = Finger(bg, "shouzhi手指1", -199, -415, true, true);
			help.obj = Image(bg, "xuxian", -11, 70, 180, 60).gameObject;

			// the bomb lesson
			help.boomxuxian = Image(bg, "boomxuxian", 0, 133, 180, 60).gameObject;
			help.boomxuxian.SetActive(false);
			help.shouzhi2 = Finger(bg, "shouzhi手指炸弹1", -199, -415, true, false);
			help.helpshouzhi2 = Finger(bg, "shouzhi手指炸弹2", 0, -415, true, false);
			help.helpshouzhi2.GetComponent<HelpShouZhi>().helpxuanxian2 = Image(help.helpshouzhi2.transform, "helpxuanxian2", 0, 0, 180, 60).gameObject;

			// the rotate lesson
			help.rotatePanel旋转棋盘 = Image(bg, "rotatePanel旋转棋盘", 0, 80, 600, 600).gameObject;
			help.rotatexuxian = Image(bg, "rotatexuxian", 0, -372, 120, 120).gameObject;
			help.rotatexuxian1 = Image(bg, "rotatexuxian1", -67, 502, 120, 120).gameObject;
			help.rotateImg = Image(bg, "rotateImg", 0, -280, 80, 80).gameObject;
			help.shouzhi3 = Finger(bg, "shouzhi手指旋转", 40, -27, false, false);
			foreach (GameObject go in new[] { help.rotatexuxian, help.rotatexuxian1, help.rotateImg }) go.SetActive(false);

			// the prop lesson: the single and multi clear props, their marks and fingers
			help.gam4 = Build.UI(bg, "gam4", 0, -560, 720, 120).gameObject;
			// each prop button arms the board's prop (free in help) and moves the lesson's finger
			help.daojuDan = Button(help.gam4.transform, "daojuDan", -120, 0, bg.GetComponent<SetArray>(), "mDaoJu选中道具", 0).gameObject;
			help.daojuDan.GetComponent<Button>().onClick.AddPersistentListener(help, "ClickDan");
			help.daojuDuo = Button(help.gam4.transform, "daojuDuo", 120, 0, bg.GetComponent<SetArray>(), "mDaoJu选中道具", 1).gameObject;
			help.daojuDuo.GetComponent<Button>().onClick.AddPersistentListener(help, "ClickDuo1");
			help.xuanxianDan = Image(bg, "xuanxianDan", 0, 0, 60, 60).gameObject;
			help.xuanxianDuo = Image(bg, "xuanxianDuo", 0, 0, 600, 600).gameObject;
			help.shouzhiDan = Finger(bg, "shouzhiDan", -120, -600, false, false);
			help.shouzhiDuo = Finger(bg, "shouzhiDuo", 120, -600, false, false);
			help.gam1 = Image(bg, "gam1", 0, -372, 720, 200).gameObject;
			help.pan = Image(bg, "pan", 0, 80, 600, 600).gameObject;
			foreach (GameObject go in new[] { help.daojuDan, help.daojuDuo, help.gam4, help.xuanxianDan, help.xuanxianDuo }) go.SetActive(false);

			Button(canvas, "back", -300, 580, help, "m返回主界面", null, 80, 80);
			Button(canvas, "enter", 260, 580, help, "ComeInGame进入游戏", null, 160, 80);
		}
	}
}
