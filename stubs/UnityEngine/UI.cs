// Stand-in for UnityEngine.UI: the UI components hold their state (sprite, colour, text, fill,
// scroll position) and draw nothing; Button raises onClick on a click, ScrollRect moves its content
// by drag. Written for this project.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public Material material;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
		public virtual void SetNativeSize() { }
		public void SetAllDirty() { }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color = new Color(color.r, color.g, color.b, alpha); }
	}
	public abstract class MaskableGraphic : Graphic { public bool maskable = true; }

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public Sprite sprite, overrideSprite;
		public Type type;
		public FillMethod fillMethod;
		public bool preserveAspect, fillClockwise = true;
		public int fillOrigin;
		float mFill = 1;
		public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
		public override void SetNativeSize()
		{
			if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}
	public class RawImage : MaskableGraphic { public Texture texture; public Rect uvRect = new Rect(0, 0, 1, 1); }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool supportRichText = true, resizeTextForBestFit;
		public float lineSpacing = 1;
		public HorizontalWrapMode horizontalOverflow;
		public VerticalWrapMode verticalOverflow;
		public float preferredWidth { get { return (text ?? "").Length * fontSize * 0.6f; } }
		public float preferredHeight { get { return fontSize * 1.2f; } }
	}
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public bool IsInteractable() { return interactable && enabled; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool mOn;
		public bool isOn { get { return mOn; } set { if (mOn != value) { mOn = value; onValueChanged.Invoke(value); } } }
		public void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1;
		float mValue;
		public float value { get { return mValue; } set { float v = Mathf.Clamp(value, minValue, maxValue); if (v != mValue) { mValue = v; onValueChanged.Invoke(v); } } }
	}

	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum MovementType { Unrestricted, Elastic, Clamped }
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content, viewport;
		public Scrollbar horizontalScrollbar, verticalScrollbar;
		public bool horizontal = true, vertical = true, inertia = true;
		public MovementType movementType = MovementType.Elastic;
		public float decelerationRate = 0.135f, elasticity = 0.1f, scrollSensitivity = 1;
		public Vector2 velocity;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();

		RectTransform View { get { return viewport != null ? viewport : (RectTransform)transform; } }
		float HiddenWidth { get { return content == null ? 0 : Math.Max(0, content.rect.width - View.rect.width); } }
		float HiddenHeight { get { return content == null ? 0 : Math.Max(0, content.rect.height - View.rect.height); } }

		/// <summary>0 with the content's left edge at the view's left edge, 1 with the right edges together.</summary>
		public float horizontalNormalizedPosition
		{
			get { return HiddenWidth <= 0 ? 0 : -(content.localPosition.x - LeftAligned) / HiddenWidth; }
			set
			{
				if (content == null) return;
				content.localPosition = new Vector3(LeftAligned - value * HiddenWidth, content.localPosition.y, content.localPosition.z);
				onValueChanged.Invoke(normalizedPosition);
			}
		}
		float LeftAligned { get { return View.rect.xMin - content.rect.xMin; } }
		public float verticalNormalizedPosition
		{
			get { return HiddenHeight <= 0 ? 0 : (content.localPosition.y - TopAligned) / HiddenHeight; }
			set
			{
				if (content == null) return;
				content.localPosition = new Vector3(content.localPosition.x, TopAligned + value * HiddenHeight, content.localPosition.z);
				onValueChanged.Invoke(normalizedPosition);
			}
		}
		float TopAligned { get { return View.rect.yMax - content.rect.yMax; } }
		public Vector2 normalizedPosition { get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); } }
		public void StopMovement() { velocity = Vector2.zero; }

		public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (content == null) return;
			Vector2 d = eventData.delta;
			content.anchoredPosition += new Vector2(horizontal ? d.x : 0, vertical ? d.y : 0);
			if (movementType == MovementType.Clamped || movementType == MovementType.Elastic)
			{
				if (horizontal) horizontalNormalizedPosition = Mathf.Clamp01(horizontalNormalizedPosition);
				else onValueChanged.Invoke(normalizedPosition);
			}
			else onValueChanged.Invoke(normalizedPosition);
		}
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class Scrollbar : Selectable { public float value, size = 0.2f; public int numberOfSteps; }

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
		public ScaleMode uiScaleMode;
		public ScreenMatchMode screenMatchMode;
		public Vector2 referenceResolution = new Vector2(720, 1280);
		public float matchWidthOrHeight, scaleFactor = 1, referencePixelsPerUnit = 100;
	}
	public class GraphicRaycaster : UIBehaviour { }
	public class Mask : UIBehaviour { public bool showMaskGraphic = true; }
	public class RectMask2D : UIBehaviour { }
	public class LayoutGroup : UIBehaviour { public RectOffset padding = new RectOffset(); public TextAnchor childAlignment; }
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
		public Vector2 cellSize = new Vector2(100, 100), spacing;
		public Constraint constraint;
		public int constraintCount = 2;
	}
	public class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; }
	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class ContentSizeFitter : UIBehaviour { }
	public class LayoutElement : UIBehaviour { public float minWidth, minHeight, preferredWidth, preferredHeight; }
	public class Shadow : UIBehaviour { public Color effectColor; public Vector2 effectDistance; }
	public class Outline : Shadow { }
}

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class RectOffset { public int left, right, top, bottom; }
}
