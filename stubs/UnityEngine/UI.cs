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
	}

	public class Image : Graphic
	{
		public enum Type { Filled = 3 }
		public Sprite sprite;
		public Type type;
		float mFill = 1;
		public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
		public bool supportRichText = true;
		public HorizontalWrapMode horizontalOverflow;
		public VerticalWrapMode verticalOverflow;
	}
	public enum HorizontalWrapMode { Overflow = 1 }
	public enum VerticalWrapMode { Overflow = 1 }

	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		/// <summary>
		/// Unity's IsInteractable also gives false inside a CanvasGroup that blocks interaction.
		/// This stub has no such check and looks at enabled instead.
		/// </summary>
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

	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum MovementType { Elastic = 1, Clamped }
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content, viewport;
		public Scrollbar horizontalScrollbar, verticalScrollbar;
		public bool horizontal = true, vertical = true, inertia = true;
		public MovementType movementType = MovementType.Elastic;
		public float decelerationRate = 0.135f, elasticity = 0.1f;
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

		public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (content == null) return;
			Vector2 d = eventData.delta;
			content.anchoredPosition += new Vector2(horizontal ? d.x : 0, vertical ? d.y : 0);
			// Elastic is held inside the bounds here just like Clamped, unlike Unity, where
			// elastic content can be dragged past its edges and springs back.
			if (movementType == MovementType.Clamped || movementType == MovementType.Elastic)
			{
				if (horizontal) horizontalNormalizedPosition = Mathf.Clamp01(horizontalNormalizedPosition);
				else onValueChanged.Invoke(normalizedPosition);
			}
			else onValueChanged.Invoke(normalizedPosition);
		}
		/// <summary>
		/// There is no inertia in this stub, so the content stops with the finger. Unity keeps it
		/// moving after the drag when inertia is on.
		/// </summary>
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class Scrollbar : Selectable { }

	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ScaleWithScreenSize = 1 }
		public ScaleMode uiScaleMode;
		public Vector2 referenceResolution = new Vector2(720, 1280);
		public float matchWidthOrHeight;
	}
	public class GraphicRaycaster : UIBehaviour { }
	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize = new Vector2(100, 100);
	}
}

namespace UnityEngine
{
	public enum FontStyle { Normal }
	public enum TextAnchor { MiddleCenter = 4 }
}
