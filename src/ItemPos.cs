/*
 * Records a piece's starting depth and the scale of its first child, and later puts the piece back
 * at an anchor position. The anchor is read from an Item component when JOrL判断矩形六边形 is 0 and from
 * an LItem otherwise.
 */
using UnityEngine;
using System.Collections;

public class ItemPos : MonoBehaviour
{


    private Vector3 pos;
    private Vector3 itemScale;
    private Vector3 itemRotate;

    Item itemanchorpos;
    LItem litemanchorpos;

    void Start()
    {
        StartCoroutine(PosTimer());
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
        {
            itemanchorpos = transform.GetComponent<Item>();
        }
        else
        {
            litemanchorpos = transform.GetComponent<LItem>();
        }

    }

    void Update()
    {

    }

    IEnumerator PosTimer()
    {

        // Samples only after 0.1 s. A reset called before then uses a zero z and a zero child
        // scale.
        yield return new WaitForSeconds(0.1f);
        pos = transform.position;
        itemScale = transform.GetChild(0).transform.localScale;

    }

    public void Pos棋子回到初始位置()
    {
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
        {
            // The anchor is divided by 100, so an alocalPosition of (250, -120) lands at (2.5,
            // -1.2) with the saved z.
            transform.position = new Vector3(itemanchorpos.alocalPosition.x / 100, itemanchorpos.alocalPosition.y / 100, pos.z);

        }
        else
        {
            transform.position = new Vector3(litemanchorpos.alocalPosition.x / 100, litemanchorpos.alocalPosition.y / 100, pos.z);
        }
        transform.GetChild(0).transform.localScale = itemScale;
    }
}
