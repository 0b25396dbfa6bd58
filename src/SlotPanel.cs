/*
 * Each call broadcasts a message to every script on this object and its children, so pieces work
 * out their slots and slots recolour. It also moves the board in z and places the help-mode pieces
 * through ChangeObj. Instance is found on the object named Bg.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 矩形棋盘的格子：拖动时的阴影，能否放下，道具时棋盘升降，帮助模式的棋盘
/// </summary>
public class SlotPanel : MonoBehaviour
{
	private static SlotPanel _instance;
	public static SlotPanel Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("Bg").GetComponent<SlotPanel>();
			}
			return _instance;
		}
	}

	public GameMode gameMode;
	public float arrAx;      //棋盘偏移
	public float arrAy;
	public int[,] array1;    //托盘里还没放下的土块，放下后为空
	public int[,] array2;
	public int[,] array3;

	//拖动中：每个棋子算出自己下面的格子
	public void mIsCanSet()
	{
		BroadcastMessage("m设置阴影");
	}

	//能放下：这些格子显示阴影
	public void mIsCanSet1(string[] nameArray)
	{
		BroadcastMessage("ChangeSlotColor", nameArray);
	}

	//放不下或已放下：阴影去掉
	public void mIsCanSet2()
	{
		BroadcastMessage("ColorChange");
	}

	//松手：每个棋子判断能否放下
	public void ReciveSendMessageUpwards()
	{
		BroadcastMessage("mIsCanPut");
	}

	//某位置下面的格子显示阴影
	public void SlotSetShadow(Vector2 pos)
	{
		// Slots are 60 units apart. With arrAx and arrAy 0, pos (-146, 291) gives column 2 and row
		// 1, which is slot12.
		int aXi = (int)Mathf.Round(Mathf.Abs((pos.x - (-266 - arrAx)) / 60));
		int aYi = (int)Mathf.Round(Mathf.Abs((pos.y - (351 - arrAy)) / 60));
		BroadcastMessage("ChangeSlotColor", new string[] { string.Format("slot{0}", aYi * 10 + aXi) });
	}

	//道具选中：棋盘移到遮罩前面
	public void DaoJu棋盘上升()
	{
		// Zero duration writes the new z at once, not over later frames.
		GameObject.Find("slot0").transform.parent.DOLocalMoveZ(-100, 0);
	}

	public void DaoJu棋盘下降()
	{
		GameObject.Find("slot0").transform.parent.DOLocalMoveZ(0, 0);
	}

	/// <summary>
	/// 帮助模式的棋盘：16 行消，17 列消，18 炸弹，19 旋转
	/// </summary>
	public void mRandom棋盘(int index)
	{
		int[] slots = null;
		switch (index)
		{
			case 16:
				slots = new int[] { 50, 51, 52, 53, 57, 58, 59 };
				break;
			case 17:
				slots = new int[] { 5, 45, 55, 65, 75, 85, 95 };
				break;
			case 18:
				slots = new int[] { 3, 4, 5, 8, 9, 15, 16, 17, 18, 19 };
				break;
			case 19:
				slots = new int[] { 5, 6, 7, 8, 9, 15, 16, 17, 18, 19 };
				break;
		}
		foreach (int slot in slots)
		{
			// The slot number is row times ten plus column, so 57 is row 5, column 7.
			ChangeObj.Instance.SetItemChushi帮助模式初始放置棋子(slot / 10, slot % 10);
		}
	}
}
