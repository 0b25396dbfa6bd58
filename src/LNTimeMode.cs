/*
 * Sets up a timed level on a 13-by-25 grid held in LSetArray. At start it reads one digit of the
 * level string to choose a slot mode, seeds obstacles and sets the target score, then plays a
 * target banner. Every placement method scans dAarray for cells with a given state, picks one at
 * random and instantiates a prefab under the object named "slotN", where N = row*25 + column. It
 * then writes the new state into dAarray, and the block methods also write a color index into
 * CAarray. mAddjieji fills one working row at a time, and mJax moves that row upward using the
 * thresholds in jax.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RENLAVO;
using DG.Tweening;
using System;
using LemonSpawn;
using DarkTonic.MasterAudio;
	//模块
public class LNTimeMode : MonoBehaviour
{
	/// <summary>
	/// Filled lazily by Instance on first access.
	/// </summary>
	private static LNTimeMode _instance;
	//时间物品
	[HideInInspector]public LNSlotMode slotMode;
	public GameObject timeItem;
	//时间显示
	public Text timeText;
	public GameObject ublock;
	public GameObject[] block;
	/// <summary>
	/// jaY is an index into the freeCols list of mAddjieji, not a column; h indexes jax.
	/// </summary>
	private int jaY;
	private int h;
	private int guanqia;
	//目标显示
	public Text targetScore;
	public GameObject TargetPanel;
	public GameObject targetbgText;
	public GameObject targetbg;
	//初始时间
	public int timer = 60;
	//结束时间
	public int endTime = 60;
	//时间物品添加
	public int addTime = 10;
	//添加格子Y
	public int jaX = 10;
	//倒计时暂停
	private bool timePause = true;
	//物体随机数
	public int ran;
	//倒计时发光
	public Text timefaguang;
	//倒计时动画发光已结束
	public bool isTimerOver;
	//是否发光
	private bool iswfg;
	//+15s渐变
	public GameObject addtimepref15;
	//目标分加成
	public int mubiaoScore目标分;
	//目标动画结束
	private bool isTimeOver;
	[HideInInspector]
	/// <summary>
	/// 控制几行变黑
	/// </summary>
	public int[] jax;
	#region 单例
	public static LNTimeMode Instance
	{
		get
		{
			if (_instance == null)
			{
				// Runs only while the cache is empty, so later calls return the cached component.
				_instance = GameObject.Find("Bg").GetComponent<LNTimeMode>();
			}
			return _instance;
		}
	}
	#endregion
	void Start()
	{
		Debug.Log ("GQ关卡"+GamePref.sInstance.LNGQ关卡);
		Debug.Log ("GQ当前关卡"+GamePref.sInstance.LNGQ当前关卡);
		Debug.Log ("是否重新游戏"+GamePref.sInstance.LNIsChongXin是否重新游戏);
		Debug.Log ("GQ当前关卡模式"+GamePref.sInstance.LNGQ当前关卡模式);
		Debug.Log ("GQ图标"+GamePref.sInstance.LNGQ图标);
		Debug.Log ("GQ总关卡"+GamePref.sInstance.LNGQ总关卡);
		// Reads the character at the 1-based position LNGQ当前关卡 of LNGQ关卡; for example, current
		// level 3 parses the third character. Values other than 1 to 3 leave slotMode and the
		// target score unchanged.
		guanqia = int.Parse(GamePref.sInstance.LNGQ关卡.Substring(GamePref.sInstance.LNGQ当前关卡-1,1));
		switch (guanqia) {
			case 1:
			slotMode = LNSlotMode.HavaBlock;
			// Mode one places five uBlocks with state 4, then five colored Blocks with state 3,
			// each on a random empty cell.
			mAddUnBlock ();
			mAddUnBlock ();
			mAddUnBlock ();
			mAddUnBlock ();
			mAddUnBlock ();
			mAddBlock ();
			mAddBlock ();
			mAddBlock ();
			mAddBlock ();
			mAddBlock ();
			// Base score plus the bonus; for example, 140 + 10 gives a target of 150.
			GamePref.sInstance.TargetScore目标分=140+mubiaoScore目标分;
			targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
			break;
		case 2:
			slotMode = LNSlotMode.jieji;
			// The int overload of Random.Range excludes the maximum, so this yields 1 to 4, and
			// the mode three call below yields 2 to 4.
			ran = UnityEngine.Random.Range(1, 5);
			GamePref.sInstance.TargetScore目标分=160+mubiaoScore目标分;
			targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
			break;
		case 3:
			slotMode = LNSlotMode.UnHavaBlock;
			ran = UnityEngine.Random.Range(2,5);
			GamePref.sInstance.TargetScore目标分=150+mubiaoScore目标分;
			targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
			break;
		}
		GamePref.sInstance.TimePause = 0;
		// Banner width is the aspect ratio divided by 9/16, times 750; a 1080x1920 screen gives
		// 750, and a wider screen gives more.
		targetbg.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width*1.0f/Screen.height/0.5625f*750 ,100 );
		StartCoroutine (TargetTimer());
	}
	void Update()
	{
	}
	#region 目标动画
	private IEnumerator TargetTimer()
	{
		// isTimeOver is set at the end, so a second run of the coroutine does nothing.
		if (!isTimeOver) {
			TargetPanel.SetActive (true);
			targetbg.gameObject.SetActive (true);
			targetbgText.transform.DOLocalMoveX (0, 0.7f, false).SetEase (Ease.InOutBack, 0.8f);
			if (DDLang.IsCN_OR_TW ()) {
				targetbgText.transform.GetComponent<Text> ().text = "目标 " + targetScore.text;
			} else {
				targetbgText.transform.GetComponent<Text> ().text = "Target " + targetScore.text;
			}
			yield return new WaitForSeconds (2f);
		
			// Slides the text out by one banner width while the background fades over 0.4 s; the
			// wait below lets both finish before the panel is hidden.
			targetbgText.transform.DOLocalMoveX (((Screen.width*1.0f/Screen.height/0.5625f*750)), 0.4f, false).SetEase (Ease.InOutBack, 0.8f);
			targetbg.GetComponent<Image> ().DOFade (0, 0.4f);
			yield return new WaitForSeconds (0.4f);
			TargetPanel.SetActive (false);
			isTimeOver = true;
		}
	}
	#endregion
	/// <summary>
	/// 添加时间物体
	/// </summary>
	public void mAddTime()
	{
				mSetTimeItem添加时间物体();
	}
	/// <summary>
	/// 模式一障碍物
	/// </summary>
	public void mAddUnBlock()
	{
		mSetGameItem添加游戏物体(ublock, "uBlock", 4, 6);
	}
	/// <summary>
	/// 模式一障碍物
	/// </summary>
	public void mAddBlock()
	{
		// Range(0, 6) yields 0 to 5 and serves as both the prefab index and the color stored in
		// CAarray, so block needs at least six entries.
		int index = UnityEngine.Random.Range(0, 6);
		mSetGameItem添加游戏物体(block[index], "Block", 3, index);
	}
	#region 阶梯
	public void mAddjieji()
	{
		int blockIndex = 0;
		// Runs first so that the working row can move up before its free cells are collected.
		mJax ();
		List<int> freeCols = new List<int>();
		for (int j = 0; j < 25; j++)
		{
			if (LSetArray.Instance.dAarray[jaX, j] == 0)
			{
				freeCols.Add(j);
			}
		}
		// A full row places nothing.
		if (freeCols.Count == 0) return;
		jaY = UnityEngine.Random.Range(0, freeCols.Count);
		GameObject obj;
		string aname = string.Empty;
		// Yields 3 or 4; 3 picks a colored Block with index 0 to 5, and 4 picks a uBlock with
		// color 6, matching the default color used by mAddUnBlock.
		int cellState = UnityEngine.Random.Range (3, 5);
		if (cellState == 3) {
			blockIndex = UnityEngine.Random.Range (0, 6);
			obj = block [blockIndex];
			aname = "Block";
		} else {
			blockIndex = 6;
			obj = ublock;
			aname = "uBlock";
		}
		// If no slot with that name exists, nothing is placed and neither array changes.
		GameObject slot = GameObject.Find(string.Format("slot{0}", jaX * 25 + freeCols[jaY]));
		if (slot != null)
		{
			GameObject itemObj = GameObject.Instantiate(obj);
			itemObj.transform.SetParent(slot.transform);
			itemObj.transform.localPosition = new Vector3(0, 0, -23);
			itemObj.transform.localScale = Vector3.one;
			itemObj.transform.GetChild(0).transform.localScale =new Vector3(23,46,23);
			itemObj.transform.GetChild(0).transform.localPosition =new Vector3(0,0,0);
			itemObj.transform.name = aname;
			itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
			LSetArray.Instance.dAarray[jaX, freeCols[jaY]] = cellState;
			LSetArray.Instance.CAarray [jaX, freeCols [jaY]] = blockIndex;
			LSetArray.Instance.mDes(slot.transform.position,0,0);
		}
		freeCols.Clear ();
	}
	/// <summary>
	/// 模式二障碍物
	/// </summary>
	public void mJax()
	{
		// Counts cells in row jaX with state 4; once the count reaches jax[h], the row moves up by
		// one and h advances. For example, jax[0] = 5 with five such cells in row 10 moves work to
		// row 9. It moves at most one row per call.
		int count = 0;
		for (int i = 0; i < 25; i++)
		{
			if (LSetArray.Instance.dAarray[jaX, i] == 4)
			{
				count++;
			}
		}
		if (count >= jax[h])
		{
			jaX--;
			h++;
		}
	}
	#endregion
	/// <summary>
	/// 添加游戏物品
	/// </summary>
	/// <param name="obj">Object Prefab.</param>
	/// <param name="aname">Aname.</param> 物体名
	/// <param name="cellState">Cell state.</param> 添加控制
	public void mSetGameItem添加游戏物体(GameObject obj, string aname, int cellState,int color = 6)
	{
		// Parallel lists, so the same index gives one free cell's row and column.
		List<int> freeRows = new List<int>();
		List<int> freeCols = new List<int>();
		for (int i = 0; i < 13; i++)
		{
			for (int j = 0; j < 25; j++)
			{
				if (LSetArray.Instance.dAarray[i, j] == 0)
				{
					freeRows.Add(i);
					freeCols.Add(j);
				}
			}
		}
		// Assumes at least one empty cell in the grid.
		int pick = UnityEngine.Random.Range(0, freeRows.Count);
		GameObject slot = GameObject.Find(string.Format("slot{0}", freeRows[pick] * 25 + freeCols[pick]));
		GameObject itemObj = GameObject.Instantiate(obj);
		itemObj.transform.SetParent(slot.transform);
		itemObj.transform.localPosition = new Vector3(0, 0, -23);
		itemObj.transform.localScale = Vector3.one;
		itemObj.transform.GetChild(0).transform.localScale =new Vector3(23,46,23);
		itemObj.transform.GetChild(0).transform.localPosition =new Vector3(0,0,0);
		itemObj.transform.name = aname;
		itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
		LSetArray.Instance.dAarray[freeRows[pick], freeCols[pick]] = cellState;
		LSetArray.Instance.CAarray [freeRows [pick], freeCols [pick]] = color;
		LSetArray.Instance.mDes(slot.transform.position,0,0);
		freeRows.Clear ();
		freeCols.Clear ();
	}
	/// <summary>
	/// 添加时间物品
	/// </summary>
	public void mSetTimeItem添加时间物体()
	{
		// Collects every cell whose state is 1.
		List<int> filledRows = new List<int>();
		List<int> filledCols = new List<int>();
		for (int i = 0; i < 13; i++)
		{
			for (int j = 0; j < 25; j++)
			{
				if (LSetArray.Instance.dAarray[i, j] == 1)
				{
					filledRows.Add(i);
					filledCols.Add(j);
				}
			}
		}
		// Places an item only when more than 10 such cells exist and IsDes是否能消除 is 0; otherwise
		// the call does nothing.
		if (filledRows.Count > 10&&GamePref.sInstance.IsDes是否能消除==0)
		{
			int pick = UnityEngine.Random.Range(0, filledRows.Count);
			GameObject slot = GameObject.Find(string.Format("slot{0}", filledRows[pick] * 25 + filledCols[pick]));
			GameObject itemObj = GameObject.Instantiate(timeItem);
			itemObj.transform.SetParent(slot.transform);
			itemObj.transform.localScale = Vector2.one;
			itemObj.transform.localPosition = new Vector3(0, 0, -50);
			itemObj.transform.name = "+5s";
			itemObj.ddexSetLayer把父Layer赋给本对象及其子孙();
			// State 5 marks the cell as holding the time item; CAarray is left unchanged.
			LSetArray.Instance.dAarray[filledRows[pick], filledCols[pick]] = 5;
			filledRows.Clear();
			filledCols.Clear();
		}
	}
	#region 结束动画
	/// <summary>
	/// Fades the glow text out over 0.5 s and back in once; it does not loop.
	/// </summary>
	public IEnumerator TimeFaGuang()
	{
		Debug.Log (1);
		timefaguang.DOFade (0, 0.5f);
		yield return new WaitForSeconds (0.5f);
		timefaguang.DOFade (1, 0.5f);
	}
	#endregion

}
