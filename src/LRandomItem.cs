/*
 * Deals the three pieces of the hexagonal tray. mRandomItem picks a random shape for each tray
 * slot. SetRandomItem builds that piece's cells under this object, all in one random color, and
 * hands its offset array to LSlotPanel. About 0.2 seconds later LSetArray.daojulose checks whether
 * any piece still fits. ReciveIndex adds up the counts it receives and, once they reach 3, resets
 * and deals a new set after 0.2 seconds.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 六边形的托盘：随机发三个棋子，格子命名为 {托盘}{格子数}{第几个}，三个都放下后再发
/// </summary>
public class LRandomItem : MonoBehaviour
{
	private static LRandomItem _instance;
	public GameObject[] item;    //六种颜色的格子
	private int index;           //已放下的棋子数
	private float aX = -199f;
	private float aY = -372f;
	private float halflength = 25f;   //托盘里同一行相邻格子相距 50
	private float height = 43.3f;     //托盘里相邻两行相距
	//形状：每两个数是一个格子的 行、列 偏移（列按半格计，同一行相邻格子差 2）
	private int[][] shapes =
	{
		new int[] { 0, 0 },
		new int[] { 0, 0, 0, 2 },
		new int[] { 0, 0, 1, 1 },
		new int[] { 0, 0, 1, -1 },
		new int[] { 0, 0, 0, 2, 0, 4 },
		new int[] { 0, 0, 1, 1, 2, 2 },
		new int[] { 0, 0, 1, -1, 2, -2 },
		new int[] { 0, 0, 0, 2, 1, 1 },
		new int[] { 0, 0, 1, -1, 1, 1 },
		new int[] { 0, 0, 0, 2, 1, 3 },
		new int[] { 0, 0, 0, 2, 1, -1 },
		new int[] { 0, 0, 0, 2, 0, 4, 0, 6 },
		new int[] { 0, 0, 1, 1, 2, 2, 3, 3 },
		new int[] { 0, 0, 1, -1, 2, -2, 3, -3 },
		new int[] { 0, 0, 0, 2, 1, 1, 1, 3 },
		new int[] { 0, 0, 1, -1, 1, 1, 2, 0 },
		new int[] { 0, 0, 0, 2, 0, 4, 1, 1 }
	};

	public static LRandomItem Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("Bg").GetComponent<LRandomItem>();
			}
			return _instance;
		}
	}

	void Start()
	{
		mRandomItem();
	}

	public void mRandomItem()
	{
		for (int i = 0; i < 3; i++)
		{
			SetRandomItem(Random.Range(0, shapes.Length), i);
		}
		StartCoroutine(timer());
	}

	//发完后看是否还能放下
	IEnumerator timer()
	{
		yield return new WaitForSeconds(0.2f);
		LSetArray.Instance.daojulose();
	}

	public void SetRandomItem(int random, int mIndex)
	{
		int[] shape = shapes[random];
		int count = shape.Length / 2;
		int[,] array = new int[count, 2];
		float cx = 0, cy = 0;
		for (int i = 0; i < count; i++)
		{
			array[i, 0] = shape[i * 2];
			array[i, 1] = shape[i * 2 + 1];
			// cx and cy are the mean cell offsets, subtracted below to centre the piece on its
			// slot; for { 0, 0, 0, 2 }, cx = 2 * 25 / 2 = 25.
			cx += array[i, 1] * halflength / count;
			cy -= array[i, 0] * height / count;
		}
		int rancolor = Random.Range(0, item.Length);
		for (int i = 0; i < count; i++)
		{
			GameObject item1 = Instantiate(item[rancolor]);
			item1.transform.SetParent(transform);
			// Slot mIndex is centred at x = aX * (1 - mIndex), so at -199, 0 and 199; with cx 25,
			// the two cells of a slot 0 piece land at -224 and -174.
			item1.transform.localPosition = new Vector3(aX * (1 - mIndex) + array[i, 1] * halflength - cx, aY - array[i, 0] * height - cy, -100f);
			item1.transform.localScale = Vector3.one;
			item1.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 38.34f, 19.17f);
			// The name is slot, cell count, cell number: 132 is the second cell of a three-cell
			// piece in slot 1.
			item1.transform.name = string.Format("{0}{1}{2}", mIndex, count, i + 1);
			item1.GetComponent<LItem>().ranColor = rancolor;
		}
		switch (mIndex)
		{
			case 0:
				LSlotPanel.Instance.array1 = array;
				break;
			case 1:
				LSlotPanel.Instance.array2 = array;
				break;
			case 2:
				LSlotPanel.Instance.array3 = array;
				break;
		}
	}

	//放下一个棋子；三个都放下后再发
	void ReciveIndex(int i)
	{
		index += i;
		if (index >= 3)
		{
			index = 0;
			Invoke("mRandomItem", 0.2f);
		}
	}
}
