/*
 * Lets a UI element be dragged while the grab point stays under the pointer. OnBeginDrag stores
 * the offset between the element and the pointer's world point, and OnDrag and OnEndDrag then
 * place the element at pointer plus offset.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class sdDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private bool isDrag = false;
    private Vector3 offset = Vector3.zero;

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = false;
        SetDragObjPosition(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        isDrag = true;
        SetDragObjPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDragObjPosition(eventData);
    }

    void SetDragObjPosition(PointerEventData eventData)
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector3 mpos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, eventData.position, eventData.pressEventCamera, out mpos))
        {
            if (isDrag)
            {
                rect.position = mpos + offset;
            }
            else
            {
                // Example: element at (5,0,0) and pointer at (3,0,0) give offset (2,0,0), so a
                // later pointer at (4,1,0) puts the element at (6,1,0).
                offset = rect.position - mpos;
            }
        }
    }
}
