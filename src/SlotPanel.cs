using UnityEngine;

// The rectangle board's slots. Members as its callers use them; the board issue writes the logic.
public class SlotPanel : MonoBehaviour
{
	private static SlotPanel _instance;
	public static SlotPanel Instance { get { return _instance; } }
	public GameMode gameMode;
	public float arrAx;
	public float arrAy;
	public int[,] array1;
	public int[,] array2;
	public int[,] array3;

	void Awake() { _instance = this; }
	public void mRandom棋盘(int index) { }
	public void DaoJu棋盘上升() { }
	public void DaoJu棋盘下降() { }
}
