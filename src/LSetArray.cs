/*
 * Holds the hexagonal board and its rules. dAarray keeps each cell's content and CAarray a second
 * per-cell value (6 for a new bomb); both are indexed [row, half-column], and the scene cells are
 * named slot{row * 25 + column}. After a drop, mDes clears full lines in three directions, scores
 * them and, in bomb mode, ticks the bombs. The tool methods clear a cell or a line on demand.
 * daojulose uses mIsFit to end the game when no tray piece fits. Several message handlers pass
 * calls to this object and its children with BroadcastMessage.
 */
using System.Collections;
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 六边形棋盘 13 行 25 列（列按半格计，12 为不是格子的位置）：0 空，1 棋子，2 炸弹，3 方块，4 冰块，5 时间物体
/// 消除三个方向的整线、计分、道具、能否放下的判断，以及棋子发来的 SendMessage
/// </summary>
public class LSetArray : MonoBehaviour
{
	private static LSetArray _instance;
	public int[,] dAarray = new int[13, 25];
	public int[,] CAarray = new int[13, 25];
	public bool isClick;
	public int daojuNum;   //0 单消，1 行 + 斜，2 行 + 反斜
	public GameObject DaoJuMask;
	public GameObject DaoJuUIDan;
	public GameObject DaoJuUIDuo;
	public GameObject boomObj;
	public Text scoreText;
	public Text highText;
	public int score;
	public int GGbushu过关步数;
	public bool isTimeModeOver;
	//三个方向：行、斜、反斜
	private int[,] fangxiang = { { 0, 2 }, { 1, -1 }, { 1, 1 } };

	public static LSetArray Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("Bg").GetComponent<LSetArray>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		//六边形每边 7 格，中间一行 13 格
		for (int i = 0; i < 13; i++)
		{
			for (int j = 0; j < 25; j++)
			{
				// A cell exists only where j lies within |i - 6| of both ends and i + j is even,
				// so row 0 has cells at columns 6, 8, ..., 18 (7 cells) and row 6 at 0, 2, ..., 24
				// (13 cells).
				dAarray[i, j] = (j >= Mathf.Abs(i - 6) && j <= 24 - Mathf.Abs(i - 6) && (i + j) % 2 == 0) ? 0 : 12;
			}
		}
	}

	void Start()
	{
		//新的一局：棋子可以拖拽
		GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
		GamePref.sInstance.GameOverLookAd游戏结束看广告 = 0;
		m达到分数();
		DontDestroy.Instance.daojuTextUpdate();
	}

	bool mIsCell(int x, int y)
	{
		return x >= 0 && x < 13 && y >= 0 && y < 25 && dAarray[x, y] != 12;
	}

	//经过 (x, y) 的一整条线
	List<int> mLine(int x, int y, int dx, int dy)
	{
		// Walks back to the first cell of the line, then collects forward, so the result is the
		// same whichever cell of the line is passed in.
		while (mIsCell(x - dx, y - dy))
		{
			x -= dx;
			y -= dy;
		}
		List<int> line = new List<int>();
		for (; mIsCell(x, y); x += dx, y += dy)
		{
			line.Add(x * 25 + y);
		}
		return line;
	}

	//消掉一个格子上的所有东西（第一个子物体是外发光），两秒后销毁
	void mClear(int x, int y)
	{
		if (dAarray[x, y] == 5)
		{
			TimeModeAddTime();
		}
		dAarray[x, y] = 0;
		CAarray[x, y] = 0;
		Transform slot = GameObject.Find(string.Format("slot{0}", x * 25 + y)).transform;
		// Stops before index 0, so the slot's first child stays and only what lies on it is
		// destroyed.
		for (int i = slot.childCount - 1; i > 0; i--)
		{
			Destroy(slot.GetChild(i).gameObject, 2f);
		}
	}

	/// <summary>
	/// 放下棋子后消除满的线（行、斜、反斜）并计分；炸弹模式倒数
	/// </summary>
	public void mDes(Vector3 pos, int cells, int color)
	{
		List<int> des = new List<int>();
		int lines = 0;
		for (int d = 0; d < 3; d++)
		{
			for (int i = 0; i < 13; i++)
			{
				for (int j = 0; j < 25; j++)
				{
					// Only a cell whose predecessor in direction d is off the board starts a line,
					// so each line is tested once per direction. Any non-zero content, bombs and
					// blocks included, counts as filled.
					if (mIsCell(i, j) && !mIsCell(i - fangxiang[d, 0], j - fangxiang[d, 1]))
					{
						List<int> line = mLine(i, j, fangxiang[d, 0], fangxiang[d, 1]);
						bool full = true;
						foreach (int n in line)
						{
							full &= dAarray[n / 25, n % 25] != 0;
						}
						if (full)
						{
							lines++;
							foreach (int n in line)
							{
								if (!des.Contains(n))
								{
									des.Add(n);
								}
							}
						}
					}
				}
			}
		}
		if (lines > 0)
		{
			GamePref.sInstance.IsDes是否能消除 = 1;
			foreach (int n in des)
			{
				mClear(n / 25, n % 25);
			}
			// Cells shared by two lines are cleared and counted once, but the line count
			// multiplies: one 13-cell row scores 13, while that row plus a 7-cell diagonal
			// crossing it scores 19 * 2 = 38.
			score += des.Count * lines;
			m达到分数();
			if (lines > 1)
			{
				GamePool.tongxiao同消();
			}
			else
			{
				GamePool.SpawnAS消除声音();
			}
			StartCoroutine(desTimer());
		}
		// Bombs tick after the clearing, so a bomb in a cleared line is already gone and its cell
		// counts as empty for a new bomb.
		if (cells > 0 && LSlotPanel.Instance.gameMode == LGameMode.BoomMode)
		{
			mBoom();
		}
	}

	IEnumerator desTimer()
	{
		yield return new WaitForSeconds(1f);
		GamePref.sInstance.IsDes是否能消除 = 0;
	}

	//炸弹倒数，每五步出一个新炸弹
	void mBoom()
	{
		List<int> kong = new List<int>();
		for (int i = 0; i < 13; i++)
		{
			for (int j = 0; j < 25; j++)
			{
				if (dAarray[i, j] == 2)
				{
					GameObject.Find(string.Format("slot{0}", i * 25 + j)).GetComponentInChildren<BoomItem>().Boom();
				}
				else if (dAarray[i, j] == 0)
				{
					kong.Add(i * 25 + j);
				}
			}
		}
		// A new bomb is added when GGbushu过关步数 is 1, 6, 11 and so on; it is placed after the loop,
		// so it does not tick on the move it appears.
		if (GGbushu过关步数 % 5 == 1 && kong.Count > 0)
		{
			int n = kong[Random.Range(0, kong.Count)];
			GameObject boom = Instantiate(boomObj);
			boom.transform.SetParent(GameObject.Find(string.Format("slot{0}", n)).transform);
			boom.transform.localPosition = new Vector3(0, 0, -23);
			boom.transform.localScale = Vector3.one;
			boom.transform.name = "Boom";
			dAarray[n / 25, n % 25] = 2;
			CAarray[n / 25, n % 25] = 6;
		}
	}

	/// <summary>
	/// 道具按钮：num 0 单消，1 行 + 斜，2 行 + 反斜
	/// </summary>
	public void mDaoJu选中道具(int num)
	{
		if ((num == 0 ? GamePref.sInstance.DaoJu单消道具 : GamePref.sInstance.DaoJu多消道具) <= 0)
		{
			return;
		}
		isClick = true;
		daojuNum = num;
		DaoJuMask.SetActive(true);
		if (num == 0)
		{
			DaoJuUIDan.transform.SetAsLastSibling();
		}
		else
		{
			DaoJuUIDuo.transform.SetAsLastSibling();
		}
		GamePref.sInstance.TimePause = 1;
		LSlotPanel.Instance.DaoJu棋盘上升();
	}

	void mDaoJu结束()
	{
		isClick = false;
		DaoJuMask.SetActive(false);
		DontDestroy.Instance.daojuTextUpdate();
	}

	public void mDes单消(int x, int y)
	{
		GamePref.sInstance.DaoJu单消道具--;
		mDaoJu结束();
		GamePool.DaoJu单个消();
		mClear(x, y);
	}

	public void mDes行消(int x)
	{
		mDaoJu结束();
		GamePool.DaoJu行列消();
		for (int j = 0; j < 25; j++)
		{
			if (dAarray[x, j] != 12)
			{
				mClear(x, j);
			}
		}
	}

	public void mDes斜消(int x, int y)
	{
		foreach (int n in mLine(x, y, fangxiang[1, 0], fangxiang[1, 1]))
		{
			mClear(n / 25, n % 25);
		}
	}

	public void mDes反斜消(int x, int y)
	{
		foreach (int n in mLine(x, y, fangxiang[2, 0], fangxiang[2, 1]))
		{
			mClear(n / 25, n % 25);
		}
	}

	//托盘里的棋子（转 60 度的六种方向）能否放下
	public bool mIsFit(int[,] array)
	{
		if (array == null)
		{
			return false;
		}
		int[,] a = (int[,])array.Clone();
		for (int turn = 0; turn < 6; turn++)
		{
			for (int i = 0; i < 13; i++)
			{
				for (int j = 0; j < 25; j++)
				{
					bool fit = true;
					for (int k = 0; k < a.GetLength(0) && fit; k++)
					{
						// Every offset from anchor (i, j) must be a board cell holding 0; each
						// shape's first pair is 0, 0, so the anchor itself must be an empty cell.
						fit = mIsCell(i + a[k, 0], j + a[k, 1]) && dAarray[i + a[k, 0], j + a[k, 1]] == 0;
					}
					if (fit)
					{
						return true;
					}
				}
			}
			for (int k = 0; k < a.GetLength(0); k++)
			{
				int dr = a[k, 0];
				// Turns each offset 60 degrees: (0, 2) becomes (1, 1), then (1, -1), then (0, -2).
				// Offsets keep row + column even, so both halvings are exact, and six turns bring
				// the shape back.
				a[k, 0] = (a[k, 1] + dr) / 2;
				a[k, 1] = (a[k, 1] - 3 * dr) / 2;
			}
		}
		return false;
	}

	/// <summary>
	/// 托盘里没有一个棋子能放下时这一局结束
	/// </summary>
	public void daojulose()
	{
		LSlotPanel panel = LSlotPanel.Instance;
		// Null arrays mark trays already placed; with all three null there is nothing to test.
		if (isTimeModeOver || (panel.array1 == null && panel.array2 == null && panel.array3 == null))
		{
			return;
		}
		if (mIsFit(panel.array1) || mIsFit(panel.array2) || mIsFit(panel.array3))
		{
			return;
		}
		GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
		mHighScore();
		GamePool.SpawnAS失败声音();
		switch (panel.gameMode)
		{
			case LGameMode.TimedMode:
				isTimeModeOver = true;
				GamePref.sInstance.TimePause = 1;
				GamePref.sInstance.LGG过关 = 0;
				GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 1;
				DDLoadLevel.PushScene("gameoverjishi");
				break;
			case LGameMode.EndlessMode:
				int target = GamePref.sInstance.TargetScore目标分;
				// 0 below the target, 1 up to 29 above it, 2 from 30 above; with target 100,
				// scores 99, 129 and 130 give 0, 1 and 2.
				GamePref.sInstance.LNGG过关 = score < target ? 0 : (score < target + 30 ? 1 : 2);
				DDLoadLevel.PushScene("LNgameover");
				break;
			default:
				DDLoadLevel.PushScene("gameover");
				break;
		}
	}

	//放下一个托盘的棋子后
	void mIsLose(int aOne)
	{
		switch (aOne)
		{
			case 0:
				// Nulling comes before daojulose, so the placed piece is no longer tested as if it
				// were still in the tray.
				LSlotPanel.Instance.array1 = null;
				break;
			case 1:
				LSlotPanel.Instance.array2 = null;
				break;
			case 2:
				LSlotPanel.Instance.array3 = null;
				break;
		}
		daojulose();
	}

	//拖拽中：各格子算阴影位置
	void mIsCanSet()
	{
		BroadcastMessage("m设置阴影");
	}

	//整个棋子都有位置：这些格子显示阴影
	void mIsCanSet1(string[] nameArray)
	{
		BroadcastMessage("ChangeSlotColor", nameArray);
	}

	//去掉阴影
	void mIsCanSet2()
	{
		BroadcastMessage("ColorChange");
	}

	//松手：各格子判断能否放下
	void ReciveSendMessageUpwards()
	{
		BroadcastMessage("mIsCanPut");
	}

	/// <summary>
	/// 每得一分：当前分数和最高分
	/// </summary>
	public void m达到分数()
	{
		GamePref.sInstance.CurrentScore当前分数 = score;
		scoreText.text = score.ToString();
		mHighScore();
	}

	public void mHighScore()
	{
		GamePref pref = GamePref.sInstance;
		// Only modes 5 to 8 keep a hexagonal best score; other values update neither the stored
		// best nor highText.
		switch (pref.GameMode游戏模式)
		{
			case 5:
				pref.LHighScoreClassic古典模式最高分 = Mathf.Max(pref.LHighScoreClassic古典模式最高分, score);
				highText.text = pref.LHighScoreClassic古典模式最高分.ToString();
				break;
			case 6:
				pref.LHighScoreBoom爆炸模式最高分 = Mathf.Max(pref.LHighScoreBoom爆炸模式最高分, score);
				highText.text = pref.LHighScoreBoom爆炸模式最高分.ToString();
				break;
			case 7:
				pref.LHighScoreRotate旋转模式最高分 = Mathf.Max(pref.LHighScoreRotate旋转模式最高分, score);
				highText.text = pref.LHighScoreRotate旋转模式最高分.ToString();
				break;
			case 8:
				pref.LHighScoreTime时间模式最高分 = Mathf.Max(pref.LHighScoreTime时间模式最高分, score);
				highText.text = pref.LHighScoreTime时间模式最高分.ToString();
				break;
		}
	}

	//消掉时间物体：加时间
	public void TimeModeAddTime()
	{
		LTimeMode.Instance.timer += LTimeMode.Instance.addTime;
		LTimeMode.Instance.TimeAnimation();
		GamePool.AddTime5();
	}
}
