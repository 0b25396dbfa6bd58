using UnityEngine;

// The hexagon board (13x25; 12 = not a cell). Members as its callers use them; the board issue writes the logic.
public class LSetArray : MonoBehaviour
{
	private static LSetArray _instance;
	public static LSetArray Instance { get { return _instance; } }
	public int[,] dAarray = new int[13, 25];
	public int[,] CAarray = new int[13, 25];
	public bool isClick;
	public int daojuNum;
	public GameObject DaoJuMask;
	public GameObject DaoJuUIDan;
	public GameObject DaoJuUIDuo;
	public int score;
	public int GGbushu过关步数;
	public bool isTimeModeOver;

	void Awake() { _instance = this; }
	public void mDes(Vector3 pos, int cells, int color) { }
	public void mDes单消(int x, int y) { }
	public void mDes行消(int x) { }
	public void mDes斜消(int x, int y) { }
	public void mDes反斜消(int x, int y) { }
	public void daojulose() { }
	public void m达到分数() { }
	public void mHighScore() { }
	public void TimeModeAddTime() { }
}
