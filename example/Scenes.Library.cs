// The library's engine assets in the host's Resources table, as blank placeholders: the audio
// prefabs and effects GamePool names, the hour-glass canvas, the page indicator, the
// cross-promotion page and the default font; and the project's user layers that DDLayerMask and
// DDPopupSetup look up by name.
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		static readonly string[] sAudio =
		{
			"Audio点击按钮", "Audio点击物体", "Audio失败", "Audio消除物体", "Audio炸弹爆炸", "Audio过关", "Audio放下物体",
			"Audio首页背景", "Audio游戏背景", "Audio烟花爆炸", "Audio烟花上升", "Audio棋子下压", "Audio棋子旋转", "AudiolevelUp字",
			"AudioSIGNIN签到", "Audio倒计时", "Audio多消", "Audio单消", "Audio框进出", "Audio多道具棋子消", "Audio倒计时2",
			"AudioAddTime5", "Audio同消", "Get获取道具", "Get获取道具1",
		};
		static readonly string[] sEffects = { "小精灵", "duoxiao列消", "duoxiao行消", "duoxiao斜消", "1000t", "002", "duoxiao反斜消" };

		static partial void RegisterLibrary()
		{
			foreach (string audio in sAudio)
			{
				string name = audio;
				UnityEngine.Resources.Table[name] = () => Engine.CreateAsset(name, go =>
					go.AddComponent<AudioSource>().clip = new AudioClip { name = name, length = 1 });
			}
			foreach (string effect in sEffects)
			{
				string name = effect;
				// the line-clear effects break apart and go by themselves (DesSuiPian)
				UnityEngine.Resources.Table[name] = () => Engine.CreateAsset(name, go =>
				{
					go.AddComponent<RectTransform>();
					go.AddComponent<Image>();
					if (name == "duoxiao行消" || name == "duoxiao列消" || name == "1000t") go.AddComponent<DesSuiPian>();
				});
			}
			UnityEngine.Resources.Table["菜单粒子"] = () => Engine.CreateAsset("菜单粒子", go => go.AddComponent<ParticleSystem>());
			UnityEngine.Resources.Table["DDIndicator"] = () => Engine.CreateAsset("DDIndicator", go =>
			{
				go.AddComponent<RectTransform>();
				go.AddComponent<Image>().sprite = Blank("DDIndicator", 20, 20);
			});
			UnityEngine.Resources.Table["DDHourGlassCanvas"] = () => Engine.CreateAsset("DDHourGlassCanvas", go =>
			{
				go.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
				go.AddComponent<Canvas>().sortingOrder = 100;
				Image(go.transform, "HourGlass").gameObject.AddComponent<DDHourGlass>();
			});
			UnityEngine.Resources.Table["SelfAdTemplate"] = () => Engine.CreateAsset("SelfAdTemplate", SelfAdTemplate);
			UnityEngine.Resources.Table["DroidSansFallbackFull"] = () => new Font { name = "DroidSansFallbackFull" };

			// the project's user layers: GameLayerMaskType's names from layer 8 on
			foreach (GameLayerMaskType type in Enum.GetValues(typeof(GameLayerMaskType)))
				LayerMask.UserLayers[7 + (int)type] = type.ToString();
		}

		/// <summary>The cross-promotion page: the flashing picture, the downloaded background, a download button and the close button with its countdown.</summary>
		static void SelfAdTemplate(GameObject go)
		{
			go.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
			go.AddComponent<Canvas>().sortingOrder = 90;
			go.AddComponent<Image>();
			var ad = go.AddComponent<SelfAdTemplateAI>();
			ad.mSprites = new[] { Blank("ad0"), Blank("ad1"), Blank("ad2"), Blank("ad3") };
			ad.mBgImage = Image(go.transform, "Bg", 0, 0, 600, 900);
			Button(go.transform, "Download", 0, -300, ad, "OnDownload", null, 400, 120);
			ad.mXButton = Button(go.transform, "X", 260, 400, ad, "OnClose", null, 80, 80);
			ad.mXBlack = Image(ad.mXButton.transform, "XBlack", 0, 0, 80, 80);
			ad.mXWhite = Image(ad.mXButton.transform, "XWhite", 0, 0, 80, 80);
			ad.mXWhite.type = UnityEngine.UI.Image.Type.Filled;
		}
	}
}
