using UnityEngine;

// The rectangle board (10x10). Members as its callers use them; the board issue writes the logic.
public class SetArray : MonoBehaviour
{
	private static SetArray _instance;
	public static SetArray Instance { get { return _instance; } }
	public int[,] dAarray = new int[10, 10];
	public int[,] CAarray = new int[10, 10];
	public bool isClick;
	public int daojuNum;
	public GameObject DaoJuMaskDan;
	public GameObject DaoJuUIDan;
	public GameObject DaoJuUIDuo;
	public int score;
	public int alose;
	public int GGbushu过关步数;
	public bool isTimeModeOver;

	void Awake() { _instance = this; }
	public void mDes(Vector3 pos, int cells, int color) { }
	public void mDes单消(int x, int y) { }
	public void mDes行消(int x) { }
	public void mDes列消(int y) { }
	public void daojulose() { }
	public void m达到分数() { }
	public void mHighScore() { }
	public void TimemodeAddTime() { }
}
