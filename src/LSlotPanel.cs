/*
 * Singleton for the hexagonal board panel, found by name, that stores the game mode, the board
 * offset and the three tray shapes, and slides the board on Z with DOTween while a tool is in use.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 六边形棋盘的格子面板：模式、棋盘偏移、托盘里三个棋子的形状（每行一个格子的行、列偏移，放下后为 null）
/// </summary>
public class LSlotPanel : MonoBehaviour
{
	private static LSlotPanel _instance;
	public LGameMode gameMode;
	public float arrAx;
	public float arrAy;
	public int[,] array1;
	public int[,] array2;
	public int[,] array3;

	public static LSlotPanel Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("SlotPanel").GetComponent<LSlotPanel>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		//棋盘相对标准位置的偏移
		arrAx = -transform.localPosition.x;
		arrAy = -transform.localPosition.y;
	}

	//使用道具时棋盘升到遮罩之上
	public void DaoJu棋盘上升()
	{
		transform.DOLocalMoveZ(-100, 0.2f);
	}

	public void DaoJu棋盘下降()
	{
		transform.DOLocalMoveZ(0, 0.2f);
	}
}
