/*
 * Snaps a horizontal ScrollRect to the nearest of four pages after a drag, then eases it there
 * each frame while it is not being dragged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RENLAVO;

public class ScrollManager : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
	private ScrollRect rect;
	private float[] page=new float[]{0,1/3f,2/3f,1};//横轴位置总0，1！
	private float targethorizontal = 0;
	private bool isDrag = false;
	public float smoothing = 4;

	// Use this for initialization
	void Start () {
		rect = transform.GetComponent<ScrollRect>();
	}

	// Update is called once per frame
	void Update () {
		if (!isDrag)
		{
			// Each frame closes deltaTime*smoothing of the remaining gap, about a fifteenth at 60
			// fps with smoothing 4. The target starts at 0, so before any drag the view is pulled
			// to the first page.
			rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smoothing);
		}
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		isDrag = true;
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		isDrag = false;
		float posX = rect.horizontalNormalizedPosition;
		int index=0;
		float offset = Mathf.Abs(page[index]-posX);
		// Picks the page nearest the release point, and strict < keeps the earlier page on a tie.
		// For example, 0.4 is about 0.07 from 1/3 and 0.27 from 2/3, so it snaps to 1/3.
		for(int i=1;i<page.Length;i++)
		{
			float distance = Mathf.Abs(page[i]-posX);
			if(distance<offset)
			{
				index = i;
				offset = distance;
			}
		}
		targethorizontal = page[index];
	}
}
