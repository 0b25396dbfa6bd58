/*
 * Runs the 10 by 10 board. dAarray holds each cell's content and CAarray its color, both [row,
 * column], and the scene cells are named slot{row * 10 + column}. After a drop, mDes clears full
 * rows and columns and scores them. ReciveIndex ticks the bombs and, in bomb mode, adds new ones.
 * mIsLose either deals the next set one frame later or asks daojulose whether every remaining tray
 * piece is blocked in all four rotations. The tool methods clear a cell, a row or a column.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 矩形棋盘 10*10：记录每格状态，消除行列，分数，道具消除，失败判断，炸弹倒数
/// </summary>
public class SetArray : MonoBehaviour
{
	private static SetArray _instance;
	public static SetArray Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("Bg").GetComponent<SetArray>();
			}
			return _instance;
		}
	}

	public int[,] dAarray = new int[10, 10];   //格子状态 0空 1棋子 2炸弹 3障碍 4冰块 5时间道具
	public int[,] CAarray = new int[10, 10];   //格子颜色 0-5，炸弹6
	public bool isClick;                        //道具已选中，等待点击棋子
	public int daojuNum;                        //0单消 1多消
	public GameObject DaoJuMaskDan;             //道具遮罩
	public GameObject DaoJuUIDan;
	public GameObject DaoJuUIDuo;
	public Text scoreText;
	public Text highScoreText;
	public int score;
	public int alose;                           //放不下的土块个数
	public int GGbushu过关步数;
	public bool isTimeModeOver;
	private int boomIndex;                      //爆炸模式步数

	void Start()
	{
		//新一局：上一局结束时设置的值在这里恢复
		GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
		GamePref.sInstance.GameOverLookAd游戏结束看广告 = 0;
		if (SlotPanel.Instance.gameMode != GameMode.HelpMode)
		{
			GamePref.sInstance.Is是否是帮助模式 = 0;
		}
		m达到分数();
		DontDestroy.Instance.daojuTextUpdate();
		if (SlotPanel.Instance.gameMode == GameMode.BoomMode)
		{
			mAddBoom();
		}
	}

	/// <summary>
	/// 放下土块后：满的行和列消除，加分
	/// </summary>
	public void mDes(Vector3 pos, int cells, int color)
	{
		List<int> rows = new List<int>();
		List<int> cols = new List<int>();
		for (int i = 0; i < 10; i++)
		{
			bool row = true;
			bool col = true;
			for (int j = 0; j < 10; j++)
			{
				// Rows and columns are both found before anything is cleared, so a crossing row
				// and column are both counted. Any non-zero content counts as filled.
				row &= dAarray[i, j] != 0;
				col &= dAarray[j, i] != 0;
			}
			if (row)
			{
				rows.Add(i);
			}
			if (col)
			{
				cols.Add(i);
			}
		}
		foreach (int i in rows)
		{
			mDes行(i);
			// Effects sit at column 4 of a cleared row and at row 4 of a cleared column.
			mEffect(this.SpawnLX行消(), i * 10 + 4);
		}
		foreach (int j in cols)
		{
			mDes列(j);
			mEffect(this.SpawnLX列消(), 40 + j);
		}
		int lines = rows.Count + cols.Count;
		GamePref.sInstance.IsDes是否能消除 = lines > 0 ? 1 : 0;
		if (lines > 0)
		{
			// Score grows with the square of the line count: one line gives 10, two give 40, three
			// give 90.
			score += 10 * lines * lines;
			m达到分数();
			if (lines > 1)
			{
				GamePool.tongxiao同消();
			}
			else
			{
				GamePool.SpawnAS消除声音();
			}
			if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
			{
				//帮助：炸弹课放下第一、二块后换手指，其余课消除后进入下一课
				if (!Help.Instance.bombText.gameObject.activeSelf)
				{
					Help.Instance.m改变棋盘();
				}
				else if (Help.Instance.helpaa == 1)
				{
					Help.Instance.boomShouzhi();
				}
				else
				{
					Help.Instance.boomShouzhi1();
				}
			}
		}
	}

	//单消道具
	public void mDes单消(int x, int y)
	{
		mDes格子(x, y);
		mEffect(this.SpawnLX单消道具(), x * 10 + y);
		GamePool.DaoJu单个消();
		if (SlotPanel.Instance.gameMode != GameMode.HelpMode)
		{
			GamePref.sInstance.DaoJu单消道具--;
			DontDestroy.Instance.daojuTextUpdate();
		}
		mDaoJu结束();
	}

	//多消道具：行
	public void mDes行消(int x)
	{
		mDes行(x);
		mEffect(this.SpawnLX行消(), x * 10 + 4);
		GamePool.DaoJu行列消();
		mDaoJu结束();
	}

	//多消道具：列
	public void mDes列消(int y)
	{
		mDes列(y);
		mEffect(this.SpawnLX列消(), 40 + y);
		mDaoJu结束();
	}

	void mDes行(int x)
	{
		for (int j = 0; j < 10; j++)
		{
			mDes格子(x, j);
		}
	}

	void mDes列(int y)
	{
		for (int i = 0; i < 10; i++)
		{
			mDes格子(i, y);
		}
	}

	//清空一格：棋子、炸弹、障碍都消掉，时间道具加时间
	void mDes格子(int x, int y)
	{
		if (dAarray[x, y] == 5)
		{
			TimemodeAddTime();
		}
		dAarray[x, y] = 0;
		CAarray[x, y] = 0;
		Transform slot = GameObject.Find(string.Format("slot{0}", x * 10 + y)).transform;
		// Stops before index 0, keeping the slot's first child.
		for (int i = slot.childCount - 1; i > 0; i--)
		{
			//缩小后消失：点中的棋子上 DanXiao 的计时还要走完，炸弹不再倒数
			GameObject item = slot.GetChild(i).gameObject;
			BoomItem boom = item.GetComponent<BoomItem>();
			if (boom != null)
			{
				// The BoomItem component is removed at once, so the bomb stops counting down while
				// its object waits out the 2.5 second destroy.
				DestroyImmediate(boom);
			}
			// A child named +5s is the time item; it gets TimePrefab instead of shrinking.
			if (item.name == "+5s")
			{
				//时间道具：放大后飞到时间上
				item.AddComponent<TimePrefab>();
			}
			else
			{
				item.transform.DOScale(Vector3.zero, 0.3f);
			}
			Destroy(item, 2.5f);
		}
	}

	void mEffect(GameObject effect, int slotIndex)
	{
		effect.transform.position = GameObject.Find(string.Format("slot{0}", slotIndex)).transform.position + new Vector3(0, 0, -1);
	}

	//选中道具（道具按钮）
	public void mDaoJu选中道具(int num)
	{
		int count = num == 0 ? GamePref.sInstance.DaoJu单消道具 : GamePref.sInstance.DaoJu多消道具;
		// In help mode a tool can be chosen even with none left, and mDes单消 then does not spend
		// one.
		if (count <= 0 && SlotPanel.Instance.gameMode != GameMode.HelpMode)
		{
			return;
		}
		GamePool.SpawnAS点击按钮声音();
		isClick = true;
		daojuNum = num;
		DaoJuMaskDan.SetActive(true);
		if (num == 0)
		{
			DaoJuUIDan.transform.SetAsLastSibling();
		}
		else
		{
			DaoJuUIDuo.transform.SetAsLastSibling();
		}
		GamePref.sInstance.TimePause = 1;
		SlotPanel.Instance.DaoJu棋盘上升();
	}

	//暂停（暂停按钮）
	public void mPause暂停()
	{
		isClick = false;
		GamePref.sInstance.TimePause = 1;
		DDLoadLevel.PushScene("pause");
	}

	void mDaoJu结束()
	{
		isClick = false;
		DaoJuMaskDan.SetActive(false);
	}

	/// <summary>
	/// 失败判断：托盘里剩下的土块都放不下，游戏结束
	/// </summary>
	public void daojulose()
	{
		// IsDrag是否可以拖拽物体 is set to 1 when the game is lost, so this check also keeps a loss from
		// being handled twice.
		if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 1 || isTimeModeOver || SlotPanel.Instance.gameMode == GameMode.HelpMode)
		{
			return;
		}
		List<Item>[] trays = mTray();
		int count = 0;
		// alose is reset on each check and ends as the number of non-empty trays that fit nowhere.
		alose = 0;
		foreach (List<Item> tray in trays)
		{
			if (tray.Count == 0)
			{
				continue;
			}
			count++;
			if (!m能否放下(tray))
			{
				alose++;
			}
		}
		// The game ends only when every non-empty tray is blocked: with two pieces left and one
		// still fitting, alose is 1 and count is 2, so play goes on.
		if (count > 0 && alose == count)
		{
			GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
			mHighScore();
			GamePool.SpawnAS失败声音();
			if (SlotPanel.Instance.gameMode == GameMode.EndlessMode)
			{
				//无尽关卡：按目标分评出结果，NGameOverBtn 读它
				int target = GamePref.sInstance.TargetScore目标分;
				GamePref.sInstance.NGG过关 = score < target ? 0 : (score < target + 30 ? 1 : 2);
				DDLoadLevel.PushScene("Ngameover");
				return;
			}
			DDLoadLevel.PushScene("gameover");
		}
	}

	//托盘里的土块，按托盘 0 1 2
	List<Item>[] mTray()
	{
		List<Item>[] trays = { new List<Item>(), new List<Item>(), new List<Item>() };
		foreach (Transform t in transform)
		{
			Item item = t.GetComponent<Item>();
			// Only children with an Item component and a three-character name starting with 0, 1
			// or 2 are tray cells; the first character is the tray number.
			if (item != null && t.name.Length == 3 && t.name[0] >= '0' && t.name[0] <= '2')
			{
				trays[t.name[0] - '0'].Add(item);
			}
		}
		// This also syncs SlotPanel's tray arrays with ChangeObj's, nulling those of empty trays.
		SlotPanel.Instance.array1 = trays[0].Count > 0 ? ChangeObj.Instance.array1 : null;
		SlotPanel.Instance.array2 = trays[1].Count > 0 ? ChangeObj.Instance.array2 : null;
		SlotPanel.Instance.array3 = trays[2].Count > 0 ? ChangeObj.Instance.array3 : null;
		return trays;
	}

	//土块按托盘里的样子，或点一下转 90 度后的样子，能否放到棋盘某处
	bool m能否放下(List<Item> tray)
	{
		Vector2 p0 = tray[0].alocalPosition;
		int[] dx = new int[tray.Count];
		int[] dy = new int[tray.Count];
		for (int k = 0; k < tray.Count; k++)
		{
			// Offsets are taken from the first cell in steps of 50, with rows growing downward, so
			// a cell 50 right of and 50 below the first gives dx 1 and dy 1.
			dx[k] = Mathf.RoundToInt((p0.y - tray[k].alocalPosition.y) / 50);
			dy[k] = Mathf.RoundToInt((tray[k].alocalPosition.x - p0.x) / 50);
		}
		for (int turn = 0; turn < 4; turn++)
		{
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					bool can = true;
					for (int k = 0; k < tray.Count; k++)
					{
						int x = i + dx[k];
						int y = j + dy[k];
						if (x < 0 || x > 9 || y < 0 || y > 9 || dAarray[x, y] != 0)
						{
							can = false;
							break;
						}
					}
					if (can)
					{
						return true;
					}
				}
			}
			//转 90 度
			for (int k = 0; k < tray.Count; k++)
			{
				// (dx, dy) becomes (dy, -dx): (1, 0) turns to (0, -1), then (-1, 0), then (0, 1).
				int d = dx[k];
				dx[k] = dy[k];
				dy[k] = -d;
			}
		}
		return false;
	}

	/// <summary>
	/// 放下一个土块后（Item 发来托盘号）：三个都放完重新生成，否则判断失败
	/// </summary>
	public void mIsLose(int aOne)
	{
		if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
		{
			return;
		}
		List<Item>[] trays = mTray();
		// When all three trays are empty, no loss check runs here; the next set is dealt instead.
		if (trays[0].Count == 0 && trays[1].Count == 0 && trays[2].Count == 0)
		{
			StartCoroutine(mRandomItem下一帧());
		}
		else
		{
			daojulose();
		}
	}

	//下一帧再发：放下的土块在这一帧里还要清理完
	IEnumerator mRandomItem下一帧()
	{
		yield return null;
		ChangeObj.Instance.mRandomItem();
	}

	/// <summary>
	/// 每放下一个土块：炸弹倒数，爆炸模式每5步添加一个炸弹
	/// </summary>
	public void ReciveIndex(int index)
	{
		// DontRequireReceiver lets the message go out even when no child has a Boom method.
		BroadcastMessage("Boom", SendMessageOptions.DontRequireReceiver);
		if (SlotPanel.Instance.gameMode == GameMode.BoomMode)
		{
			boomIndex += index;
			// With index 1 per drop, a bomb is added on every fifth drop, after the one placed in
			// Start.
			if (boomIndex % 5 == 0)
			{
				mAddBoom();
			}
		}
	}

	//随机空格添加炸弹
	void mAddBoom()
	{
		List<int> free = new List<int>();
		for (int i = 0; i < 100; i++)
		{
			// Cell i maps to row i / 10 and column i % 10.
			if (dAarray[i / 10, i % 10] == 0)
			{
				free.Add(i);
			}
		}
		if (free.Count > 0)
		{
			int ran = free[Random.Range(0, free.Count)];
			ChangeObj.Instance.SetItemChushi帮助模式初始放置炸弹(ran / 10, ran % 10, 10);
		}
	}

	//分数变化
	public void m达到分数()
	{
		GamePref.sInstance.CurrentScore当前分数 = score;
		scoreText.text = score.ToString();
		mHighScore();
	}

	//本模式最高分
	public void mHighScore()
	{
		GamePref pref = GamePref.sInstance;
		switch (pref.GameMode游戏模式)
		{
			// Only modes 1 to 4 keep a square-board best score; other values leave highScoreText
			// unchanged.
			case 1:
				pref.BestScore = Mathf.Max(pref.BestScore, score);
				highScoreText.text = pref.BestScore.ToString();
				break;
			case 2:
				pref.HighScoreBoom爆炸模式最高分 = Mathf.Max(pref.HighScoreBoom爆炸模式最高分, score);
				highScoreText.text = pref.HighScoreBoom爆炸模式最高分.ToString();
				break;
			case 3:
				pref.HighScoreRotate旋转模式最高分 = Mathf.Max(pref.HighScoreRotate旋转模式最高分, score);
				highScoreText.text = pref.HighScoreRotate旋转模式最高分.ToString();
				break;
			case 4:
				pref.HighScoreTime时间模式最高分 = Mathf.Max(pref.HighScoreTime时间模式最高分, score);
				highScoreText.text = pref.HighScoreTime时间模式最高分.ToString();
				break;
		}
	}

	//时间模式：消掉时间道具加时间
	public void TimemodeAddTime()
	{
		TimeMode.Instance.timer += TimeMode.Instance.addTime;
		TimeMode.Instance.TimeAnimation();
		GamePool.AddTime5();
	}
}
