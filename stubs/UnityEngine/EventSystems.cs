// Stand-in for UnityEngine.EventSystems: the handler interfaces, PointerEventData and an
// EventSystem whose Pointer class delivers the host's presses and drags to the target's handlers in
// Unity's order (down, begin drag, drag..., up, click, end drag). No raycasting: the host names the
// object that is touched.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position, delta;
		public GameObject pointerPress, pointerDrag;
		public Camera enterEventCamera, pressEventCamera;
		public bool dragging;
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem sCurrent;
		public static EventSystem current
		{
			get { if (sCurrent == null) sCurrent = FindObjectOfType<EventSystem>(); return sCurrent; }
			set { sCurrent = value; }
		}
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
		void OnEnable() { if (sCurrent == null) sCurrent = this; }
		void OnDisable() { if (sCurrent == this) sCurrent = null; }
	}

	public class StandaloneInputModule : UIBehaviour { }

	public static class ExecuteEvents
	{
		/// <summary>The first object from go up to its root with a live handler of type T.</summary>
		public static GameObject GetEventHandler<T>(GameObject go) where T : IEventSystemHandler
		{
			for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
				foreach (T h in t.gameObject.GetComponents<T>())
					if (!(h is Behaviour b) || b.isActiveAndEnabled) return t.gameObject;
			return null;
		}
		public static bool Execute<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> call) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			bool any = false;
			foreach (T h in target.GetComponents<T>())
			{
				if (h is Behaviour b && !b.isActiveAndEnabled) continue;
				any = true;
				try { call(h, data); } catch (Exception e) { Debug.LogException(e); }
			}
			return any;
		}
		public static GameObject ExecuteHierarchy<T>(GameObject root, PointerEventData data, Action<T, PointerEventData> call) where T : IEventSystemHandler
		{
			GameObject go = GetEventHandler<T>(root);
			if (go != null) Execute(go, data, call);
			return go;
		}
	}

	/// <summary>The host's touch screen: presses, clicks and drags on a named object, delivered in Unity's order.</summary>
	public static class Pointer
	{
		public const int DragSteps = 10;

		/// <summary>The screen point of an object's position (canvas units are world units x 100, the screen centre the origin).</summary>
		public static Vector2 ScreenPoint(GameObject go)
		{
			Vector3 p = go.transform.position;
			return new Vector2(p.x * 100 + Screen.width / 2f, p.y * 100 + Screen.height / 2f);
		}

		static PointerEventData Down(GameObject target, Vector2 pos)
		{
			Engine.StartPending();
			var data = new PointerEventData(EventSystem.current) { position = pos };
			Input.mousePosition = pos;
			Input.PressKey(KeyCode.Mouse0);
			GameObject press = ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(target, data, (h, d) => h.OnPointerDown(d));
			if (press == null) press = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
			data.pointerPress = press;
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(press ?? target);
			data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(target);
			return data;
		}

		static void Up(GameObject target, PointerEventData data, bool click)
		{
			ExecuteEvents.Execute<IPointerUpHandler>(data.pointerPress, data, (h, d) => h.OnPointerUp(d));
			GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
			if (click && data.pointerPress == clickHandler) ExecuteEvents.Execute<IPointerClickHandler>(clickHandler, data, (h, d) => h.OnPointerClick(d));
			if (data.dragging) ExecuteEvents.Execute<IEndDragHandler>(data.pointerDrag, data, (h, d) => h.OnEndDrag(d));
			Input.mousePosition = data.position;
		}

		/// <summary>A tap on the object: down this frame, up and click the next.</summary>
		public static void Click(GameObject target)
		{
			Vector2 pos = ScreenPoint(target);
			PointerEventData data = Down(target, pos);
			Engine.Step();
			Up(target, data, true);
			Engine.Step();
		}

		/// <summary>Presses the object and drags it by (dx, dy) screen units over a few frames, then lets go.</summary>
		public static void Drag(GameObject target, float dx, float dy) { Drag(target, new Vector2(dx, dy)); }

		/// <summary>Presses the object and moves the finger through each point in turn (each measured from
		/// where it was pressed), a few frames a leg, then lets go at the last.</summary>
		public static void Drag(GameObject target, params Vector2[] points)
		{
			Vector2 start = ScreenPoint(target);
			PointerEventData data = Down(target, start);
			Engine.Step();
			Input.HoldKey(KeyCode.Mouse0);
			data.dragging = true;
			ExecuteEvents.Execute<IBeginDragHandler>(data.pointerDrag, data, (h, d) => h.OnBeginDrag(d));
			Vector2 from = start;
			foreach (Vector2 point in points)
			{
				Vector2 step = (start + point - from) / DragSteps;
				for (int i = 1; i <= DragSteps; i++)
				{
					data.delta = step;
					data.position = from + step * i;
					Input.mousePosition = data.position;
					ExecuteEvents.Execute<IDragHandler>(data.pointerDrag, data, (h, d) => h.OnDrag(d));
					Engine.Step();
				}
				from = start + point;
			}
			data.delta = Vector2.zero;
			Up(target, data, false);
			Input.ReleaseKey(KeyCode.Mouse0);
			Engine.Step();
		}
	}
}
