// The "DontDestroy" object that "main" holds and that stays across scenes (DontDestroy.Start keeps
// it): the sign-in icons (buttons that each "main" wires to its MainPanelButton), the multi-clear
// prop button (DaoJuDuoRotate) with its fly-in prefab, the prop counts and their watch-an-ad
// badges, and the finger hint prefab.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		internal static void KeptObject()
		{
			if (GameObject.Find("DontDestroy") != null) return;
			RectTransform canvas = Canvas("DontDestroy", 5);
			var keep = canvas.gameObject.AddComponent<DontDestroy>();
			keep.signBtn = Button(canvas, "signBtn", -250, 500, null, null).gameObject;
			keep.signBtn1 = Button(canvas, "signBtn1", -250, 500, null, null).gameObject;
			keep.signBtn1.SetActive(false);
			keep.daojuduo = Image(canvas, "daojuduo", 250, -560).gameObject;
			// the multi-clear prop swings to and fro, its lightning shown one way
			keep.daojuduo.AddComponent<DaoJuDuoRotate>().leidian = Image(keep.daojuduo.transform, "leidian", 0, 0).gameObject;
			keep.duoxiaoText多消道具文本 = Text(keep.daojuduo.transform, "duoxiaoText", "0", 40, 40, 60, 40);
			keep.duoAd = Image(keep.daojuduo.transform, "duoAd", 40, 40, 50, 50).gameObject;
			RectTransform dan = Image(canvas, "daojudan", 120, -560).rectTransform;
			keep.danxiaoText单消道具本文 = Text(dan, "danxiaoText", "0", 40, 40, 60, 40);
			keep.danAd = Image(dan, "danAd", 40, 40, 50, 50).gameObject;
			keep.duoxiaoPrefab = Engine.CreateAsset("duoxiao", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
			keep.shouzhi = Engine.CreateAsset("shouzhi", go => { go.AddComponent<RectTransform>(); go.AddComponent<Image>(); });
		}
	}
}
