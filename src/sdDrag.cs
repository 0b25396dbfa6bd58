using UnityEngine;
using UnityEngine.EventSystems;

public class sdDrag : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private bool isDrag = false;
    private Vector3 offset = Vector3.zero;

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = false;
        SetDragObjPostion(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        isDrag = true;
        SetDragObjPostion(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDragObjPostion(eventData);
    }

    void SetDragObjPostion(PointerEventData eventData)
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
                offset = rect.position - mpos;
            }
        }
    }
}
