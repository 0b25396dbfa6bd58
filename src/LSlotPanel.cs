using UnityEngine;

// The hexagon board's slots. Members as its callers use them; the board issue writes the logic.
public class LSlotPanel : MonoBehaviour
{
	private static LSlotPanel _instance;
	public static LSlotPanel Instance { get { return _instance; } }
	public LGameMode gameMode;
	public float arrAx;
	public float arrAy;
	public int[,] array1;
	public int[,] array2;
	public int[,] array3;

	void Awake() { _instance = this; }
	public void DaoJu棋盘上升() { }
	public void DaoJu棋盘下降() { }
}
