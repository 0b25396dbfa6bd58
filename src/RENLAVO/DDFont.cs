/*
 * Builds Unity UI text with one shared font, loaded through DDResourcesDD.Load on first use.
 * GetTextRect measures a single line by adding up each character's advance at the given size.
 * CreateUIText sizes a new Text's RectTransform to that measure, and CreateUITextButton makes such
 * a label clickable with a hit area of at least 80 by 80. The objects are created with no parent,
 * so callers place them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDFont
	{
		public DDFont(){}

		private static Font _font = null;
		public static Font pDefaultFont {
			get {
				// Unity's bool test is false for a missing or destroyed font, so the load is tried
				// again on the next access.
				if (_font) {
					return _font;
				}
				_font = DDResourcesDD.Load<Font> ("DroidSansFallbackFull");
				return _font;
			}
		}


		// 计算文字的范围
		public static Vector2 GetTextRect(string aMessage, int aFontSize){
			Font f = pDefaultFont;
			// Glyphs must be in the font texture at this size before GetCharacterInfo returns
			// their metrics.
			f.RequestCharactersInTexture (aMessage, aFontSize);

			int width = 0;
			for (int i = 0; i < aMessage.Length; ++i) {
				CharacterInfo info;
			  	f.GetCharacterInfo (aMessage [i], out info, aFontSize);
				// Width is the sum of the advances and height is just the font size. For example,
				// advances of 10, 12 and 10 at size 24 give (32, 24), and a newline is measured
				// like any other character.
				width += info.advance;
			}

			return new Vector2 (width, aFontSize);
		}

		/// <summary>
		/// 创建Text
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="aMessage">A message.</param>
		/// <param name="aFontSize">A font size.</param>
		/// <param name="aName">A name.</param>
		public static Text CreateUIText(string aMessage, int aFontSize, string aName="MyText"){
			GameObject go = new GameObject (aName);
			RectTransform rtrans = go.AddComponent<RectTransform> ();
			Text text = go.AddComponent<Text> ();
			text.fontSize = aFontSize;
			text.alignment = TextAnchor.MiddleCenter;
			// Overflow on both axes draws text past the rect instead of clipping or wrapping it.
			text.horizontalOverflow = HorizontalWrapMode.Overflow;
			text.verticalOverflow = VerticalWrapMode.Overflow;
			text.supportRichText = false;
			text.text = aMessage;
			text.font = pDefaultFont;
			text.material = text.font.material;
			// 调整下尺寸
			rtrans.ddexSetSize (GetTextRect (aMessage, aFontSize));
			// Plain labels don't catch clicks; CreateUITextButton turns this back on.
			text.raycastTarget = false;
			return text;
		}

		/// <summary>
		/// 创建一个Button用来显示文字,Button大小可以根据文字自动适应
		/// aMessage : 尽量文本长度不要大于7
		/// </summary>
		public static Button CreateUITextButton(string aMessage, int aFontSize, System.Action aOnClick, string aName="MyTextButton"){
			Text text = CreateUIText (aMessage, aFontSize, aName);
			text.raycastTarget = true;
			Vector2 size = (text.transform as RectTransform).ddexGetSize ();
			// Enforces a minimum 80 by 80 hit area; a measured (150, 30) becomes (150, 80).
			if (size.x < 80.0f) {
				size.x = 80.0f;
			}
			if (size.y < 80.0f) {
				size.y = 80.0f;
			}
			(text.transform as RectTransform).ddexSetSize (size);
			Button btn = text.gameObject.AddComponent<Button> ();
			// The wrapper lets aOnClick be null, in which case a click does nothing.
			btn.onClick.AddListener (() => {
				if(aOnClick != null)
					aOnClick();
			});
			return btn;
		}



	}

}
