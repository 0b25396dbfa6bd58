// Helpers the host's scene table uses to create GameObjects as Unity's scene files would: a camera,
// canvases at scale 0.01 (world units x 100 = canvas units), both fitted to the screen by RENLAVO's
// runtime components, UI objects with RectTransforms, blank placeholder art, full-screen backgrounds
// and inspector-style button wiring.
using System;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	public static class Build
	{
		/// <summary>A blank placeholder sprite: the game's art is not here.</summary>
		public static Sprite Blank(string name, int w = 100, int h = 100)
		{
			var s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
			s.name = name;
			return s;
		}

		public static Camera Camera()
		{
			var go = new GameObject("Main Camera");
			go.tag = "MainCamera";
			go.transform.position = new Vector3(0, 0, -10);
			Camera camera = go.AddComponent<Camera>();
			go.AddComponent<DDCameraSizeRuntime>();
			return camera;
		}

		public static GameObject EventSystem()
		{
			var go = new GameObject("EventSystem");
			go.AddComponent<EventSystem>();
			go.AddComponent<StandaloneInputModule>();
			return go;
		}

		public static RectTransform Canvas(string name = "Canvas", int sortingOrder = 0)
		{
			var go = new GameObject(name);
			var rt = go.AddComponent<RectTransform>();
			rt.sizeDelta = new Vector2(Screen.width, Screen.height);
			rt.localScale = Vector3.one * 0.01f;
			var c = go.AddComponent<Canvas>();
			c.sortingOrder = sortingOrder;
			var scaler = go.AddComponent<CanvasScaler>();
			scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
			go.AddComponent<GraphicRaycaster>();
			go.AddComponent<DDCanvasRuntime>();
			return rt;
		}

		/// <summary>A UI object under parent at canvas position (x, y) with size (w, h).</summary>
		public static RectTransform UI(Transform parent, string name, float x = 0, float y = 0, float w = 100, float h = 100)
		{
			var go = new GameObject(name);
			var rt = go.AddComponent<RectTransform>();
			rt.SetParent(parent, false);
			rt.sizeDelta = new Vector2(w, h);
			rt.anchoredPosition = new Vector2(x, y);
			return rt;
		}

		public static Image Image(Transform parent, string name, float x = 0, float y = 0, float w = 100, float h = 100)
		{
			var img = UI(parent, name, x, y, w, h).gameObject.AddComponent<Image>();
			img.sprite = Blank(name, (int)w, (int)h);
			return img;
		}

		/// <summary>A screen's full-screen background, which DDBg makes fill the screen.</summary>
		public static Image Background(Transform canvas, string name = "bg")
		{
			Image bg = Image(canvas, name, 0, 0, 720, 1280);
			bg.gameObject.AddComponent<DDBg>();
			return bg;
		}

		public static Text Text(Transform parent, string name, string text = "", float x = 0, float y = 0, float w = 200, float h = 50)
		{
			var t = UI(parent, name, x, y, w, h).gameObject.AddComponent<Text>();
			t.text = text;
			return t;
		}

		/// <summary>A button whose click calls target.method (with an optional argument), wired as the inspector would.</summary>
		public static Button Button(Transform parent, string name, float x, float y, UnityEngine.Object target, string method, object argument = null, float w = 120, float h = 120)
		{
			Image img = Image(parent, name, x, y, w, h);
			var b = img.gameObject.AddComponent<Button>();
			b.targetGraphic = img;
			if (target != null) b.onClick.AddPersistentListener(target, method, argument);
			return b;
		}

		public static T Add<T>(Component on) where T : Component { return on.gameObject.AddComponent<T>(); }
	}
}
