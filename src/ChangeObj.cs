/*
 * Builds the three pieces shown in the trays below the board. mRandomItem picks one shape id per
 * tray according to SlotPanel's game mode. SetRandomItem turns each id into a 0/1 matrix, kept in
 * array1–array3 with its row count in row1–row3, and creates one cell per filled entry through
 * SetItem. Each cell SetItem creates is a child of this object, named from its tray, cell count
 * and cell number, and the name is appended to list; ChongXin relies on that naming to destroy a
 * tray's cells. After a normal deal the timer coroutine scans list, and if no cell sits above y
 * -278 it waits 0.2 s and calls SetArray.Instance.daojulose, unless a pending isChongxin is
 * consumed instead. The set设置… methods and SetItemChushi… helpers put fixed cells and bombs
 * straight into the board's slot objects and record them in SetArray's dAarray and CAarray.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System.Collections;
using System;


/// <summary>
/// 生成单元 1*1，2*1，3*1，4*1。。。
/// </summary>
public class ChangeObj : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. Only the Instance getter fills it, because Awake does nothing.
	/// </summary>
	private static ChangeObj _instance;
	
	// Prefab
	public GameObject[] item;    //辅助土块，在拖动过程中显示的土块，几个选项 随机 显示

	Vector3 v;
	/// <summary>
	/// The x anchor of the tray SetItem is filling. SetItem overwrites it for mOne 0, 1 and 2; any
	/// other mOne reuses whatever value the previous call left.
	/// </summary>
	private float trayX;
	/// <summary>
	/// Local x of ItemPanel1–3, read once in Start. SetItem anchors trays 1 and 2 at tray2X and
	/// tray3X.
	/// </summary>
	private float tray1X;
	private float tray2X;
	private float tray3X;
	private float tray1Y;

	private int aInt;

	/// <summary>
	/// 0/1 matrix of the piece in tray 0. Every SetRandomItem call for that tray allocates a new
	/// one sized [row, times] of the chosen shape, e.g. [1,3] for shape 30. array2 and array3 do
	/// the same for trays 1 and 2.
	/// </summary>
	public int[,] array1;
	public int[,] array2;
	public int[,] array3;
	/// <summary>
	/// Counts mRandomItem calls in HelpMode. Only the first and second calls deal pieces; from the
	/// third call on the method deals nothing and returns.
	/// </summary>
	private int helpDealCount;

	/// <summary>
	/// Each value is a shape id taken by SetRandomItem's switch. mRandomItem sets all three, and
	/// ChongXin overwrites the one for the tray it refills.
	/// </summary>
	public int panduan1;   //代表 第一个方块的种类
	public int panduan2;   //代表 第二个方块的种类
	public int panduan3;   //代表 第三个方块的种类

	/// <summary>
	/// Written inside SetRandomItem's copy loop, so a shape with zero rows leaves the previous
	/// value in place.
	/// </summary>
	public int row1;      //生成结果小土块的大小
	public int row2;      //生成结果小土块的大小
	public int row3;      //生成结果小土块的大小
	private Vector2 animationScale = new Vector2(1.4f, 1.4f);
	private Vector3 currentPosition = Vector3.zero;
	private float aX = -199f;
	private float aY = -372f;
	/// <summary>
	/// One cell step in tray units: neighbouring cells in SetRandomItem are placed length apart.
	/// halflength centres shapes with an even number of rows or columns on the tray anchor; e.g.
	/// shape 2 puts its two cells at x -25 and +25.
	/// </summary>
	private float length = 50f;
	private float halflength = 25f;
	//消除方法
	public List<string> list = new List<string>();
	/// <summary>
	/// timer clears this when a listed cell is above y -278, which skips the daojulose call, and
	/// sets it back to true before finishing. list, declared above, holds the names of the cells
	/// SetItem has created since the last timer pass.
	/// </summary>
	private bool isPandan = true;
	private int shapeA = 27;
	private int shapeB = 28;
	private int shapeC = 29;
	private int shapeD = 30;
	/// <summary>
	/// Looks up the ChangeObj on the GameObject named Bg on first access. GameObject.Find sees only
	/// active objects, so if Bg is missing or inactive at that moment, GetComponent is called on
	/// null and throws.
	/// </summary>
	public static ChangeObj Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("Bg").GetComponent<ChangeObj>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Because this is empty, _instance stays unassigned until Instance is first read.
	/// </summary>
	private void Awake() {}

	/// <summary>
	/// Reads the tray panel positions, then deals the first three pieces. tray1Y stores
	/// ItemPanel1's world y multiplied by 100. Each ItemPanel must exist and be active, or Find
	/// returns null and the position access throws.
	/// </summary>
	void Start()
	{
		tray1Y = GameObject.Find("ItemPanel1").transform.position.y * 100;
		tray1X = GameObject.Find("ItemPanel1").transform.localPosition.x;
		tray2X = GameObject.Find("ItemPanel2").transform.localPosition.x;
		tray3X = GameObject.Find("ItemPanel3").transform.localPosition.x;
		mRandomItem();
	}

	/// <summary>
	/// 随机产生 一个土块，保存状态，  随机像 ItemPanel1，2 ，， 随机 生成item1..标记名字
	/// </summary>
	public void mRandomItem()
	{
		// HelpMode deals only when GameMode游戏模式 is 9 or IsFristGame是否第一次游戏 is 0. The first call
		// resets the board with mRandom棋盘(16), gives tray 0 the horizontal three-cell bar (shape
		// 30) and gives trays 1 and 2 single cells. The second call gives tray 0 the vertical bar
		// (shape 31) with single cells again. No timer starts here, and the return keeps the other
		// modes' branches from running.
		if (SlotPanel.Instance.gameMode == GameMode.HelpMode) {
			//第一手生成 爆炸棋子 
			if(GamePref.sInstance.GameMode游戏模式==9){
				helpDealCount++;
				if(helpDealCount<2){
					SlotPanel.Instance.mRandom棋盘(16);
					SetRandomItem(30,0);
					SetRandomItem(1,1);
					SetRandomItem(1,2);
				}else if(helpDealCount<3){
					SetRandomItem(31,0);
					SetRandomItem(1,1);
					SetRandomItem(1,2);
				}
			}else if(GamePref.sInstance.IsFristGame是否第一次游戏==0){
				// Same sequence as the branch above, sharing the same helpDealCount.
				helpDealCount++;
				if(helpDealCount<2){
					SlotPanel.Instance.mRandom棋盘(16);
					SetRandomItem(30,0);
					SetRandomItem(1,1);
					SetRandomItem(1,2);
				}else if(helpDealCount<3){
					SetRandomItem(31,0);
					SetRandomItem(1,1);
					SetRandomItem(1,2);
				}
			}
			return;
		}

		if (SlotPanel.Instance.gameMode == GameMode.ClassicMode)
		{
			// Range(int, int) excludes its upper bound, so each draw is 1–64. AddRandomNum增大出现的概率
			// then folds 44–64 onto a few shapes.
			panduan1 = UnityEngine.Random.Range(1, 65);
			panduan2 = UnityEngine.Random.Range(1, 65);
			panduan3 = UnityEngine.Random.Range(1, 65);
			panduan1 = AddRandomNum增大出现的概率(panduan1);
			panduan2 = AddRandomNum增大出现的概率(panduan2);
			panduan3 = AddRandomNum增大出现的概率(panduan3);
			// If tray 1 gets a long bar (shape 37, 16 or 38), trays 0 and 2 are redrawn from 1–14,
			// the shapes of at most four cells. That redraw skips AddRandomNum, so 25 and 39–48
			// cannot appear in those trays.
			if (panduan2 == 37 || panduan2 == 16 || panduan2 == 38)
			{
				panduan1 = UnityEngine.Random.Range(1, 15);
				panduan3 = UnityEngine.Random.Range(1, 15);
			}
			SetRandomItem(panduan1, 0);
			SetRandomItem(panduan2, 1);
			SetRandomItem(panduan3, 2);
			// Started after all three trays are filled, so the coroutine's immediate scan sees
			// every new cell name in list.
			StartCoroutine(timer());
		}
		else if (SlotPanel.Instance.gameMode == GameMode.RotateMode)
		{
			// Rotate mode draws 1–24 with no remapping and no long-bar check, so ids 25 and above
			// never come from this branch.
			panduan1 = UnityEngine.Random.Range(1, 25);
			SetRandomItem(panduan1, 0);
			panduan2 = UnityEngine.Random.Range(1, 25);
			SetRandomItem(panduan2, 1);
			panduan3 = UnityEngine.Random.Range(1, 25);
			SetRandomItem(panduan3, 2);
			// BroadcastMessage calls IsCanRotate123 on the MonoBehaviours of this object and its
			// children, which include the cells SetItem just parented here. With the default
			// options Unity logs an error if nothing receives it.
			this.BroadcastMessage("IsCanRotate123");
			StartCoroutine(timer());
		}
		else
		{
			// Range(1, 2) only returns 1, so tray 0 always gets a single cell in this branch.
			// Trays 1 and 2 draw 1–42.
			panduan1 = UnityEngine.Random.Range(1, 2);
			panduan2 = UnityEngine.Random.Range(1, 43);
			panduan3 = UnityEngine.Random.Range(1, 43);
			// A long bar in tray 1 redraws trays 0 and 2 from 1–14. Otherwise, a full 3×3 block
			// (shape 25) in any tray redraws all three. Either way, shape 25 never survives this
			// branch.
			if (panduan2 == 37 || panduan2 == 16 || panduan2 == 38)
			{
				panduan1 = UnityEngine.Random.Range(1, 15);
				panduan3 = UnityEngine.Random.Range(1, 15);
			}
			else if (panduan1 == 25 || panduan2 == 25 || panduan3 == 25)
			{
				panduan1 = UnityEngine.Random.Range(1, 15);
				panduan2 = UnityEngine.Random.Range(1, 15);
				panduan3 = UnityEngine.Random.Range(1, 15);
			}

			SetRandomItem(panduan1, 0);
			SetRandomItem(panduan2, 1);
			SetRandomItem(panduan3, 2);
			StartCoroutine(timer());
		}
	}

	//帮助玩家放置 炸弹模式第一块棋子
	public void set设置帮助爆炸模式棋子(){
		//棋盘有的土块，标记固定下来，能处理消除的棋子
		SlotPanel.Instance.mRandom棋盘(18);
		//固定三块水平的棋子
		SetRandomItem(30, 1);
		// By this point the board has been reset with layout 18 and tray 1 holds the horizontal
		// bar. Tray 0 gets a two-cell bar, and the board gets three plain cells plus bombs at
		// (0,2), (1,1) and (2,0) with index 10, 5 and 2. No timer is started.
		SetRandomItem(2, 0);
		SetItemChushi帮助模式初始放置棋子(0, 0);
		SetItemChushi帮助模式初始放置棋子(0, 1);
		SetItemChushi帮助模式初始放置炸弹(0,2,10);
		SetItemChushi帮助模式初始放置棋子(1, 0);
		SetItemChushi帮助模式初始放置炸弹(1,1,5);
		SetItemChushi帮助模式初始放置炸弹(2,0,2);
	}

	//帮助玩家放置 旋转模式第一块棋子
	public void set设置帮助旋转模式棋子(){
		//棋盘有的土块，标记固定下来，能处理消除的棋子
		SlotPanel.Instance.mRandom棋盘(19);
		// Only tray 1 is filled (shape 4, three cells in an L). Trays 0 and 2 are left as they
		// are. IsCanRotate123 is broadcast after the cells exist, so the new cells receive it too.
		SetRandomItem(4,1);
		this.BroadcastMessage("IsCanRotate123");  
		//固定三块水平的棋子
		SetItemChushi帮助模式初始放置棋子(0, 2);
		SetItemChushi帮助模式初始放置棋子(0, 3);
		SetItemChushi帮助模式初始放置棋子(0, 4);
		SetItemChushi帮助模式初始放置棋子(1, 1);
		SetItemChushi帮助模式初始放置棋子(1, 2);
		SetItemChushi帮助模式初始放置棋子(1, 3);
		SetItemChushi帮助模式初始放置棋子(1, 4);
	}


	//帮助玩家放置 道具第一块棋子
	public void set设置帮助道具棋子(){
		//棋盘有的土块，标记固定下来，能处理消除的棋子
		//固定三块水平的棋子
		SetItemChushi帮助模式初始放置棋子(0,2);
		// Places a plus of nine cells crossing at row 2, column 2: column 2 rows 0–4 and row 2
		// columns 0–4, with the centre written once. Unlike the other two layouts, it does not
		// reset the board or touch the trays.
		SetItemChushi帮助模式初始放置棋子(1,2);
		SetItemChushi帮助模式初始放置棋子(2,0);
		SetItemChushi帮助模式初始放置棋子(2,1);
		SetItemChushi帮助模式初始放置棋子(2,2);
		SetItemChushi帮助模式初始放置棋子(2,3);
		SetItemChushi帮助模式初始放置棋子(2,4);
		SetItemChushi帮助模式初始放置棋子(3,2);
		SetItemChushi帮助模式初始放置棋子(4,2);
	}
	//初始放置 一个棋子
	public void SetItemChushi帮助模式初始放置棋子(int row,int column) {
		int ran = UnityEngine.Random.Range(0, 6);
		GameObject pObj = GameObject.Find(string.Format("slot{0}", row*10+column));
		GameObject item1 = Instantiate(item[ran]);
		item1.transform.SetParent(pObj.transform);
		item1.ddexSetLayer把父Layer赋给本对象及其子孙();
		item1.transform.name = "item";
		// Board cells get a 52×52 rect, z -15 and a child scale of 20. Tray cells from SetItem
		// keep a child scale of 15 and z -100.
		item1.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(52f, 52f);
		item1.transform.localPosition = new Vector3(0f, 0f, -15f);
		item1.transform.localScale = new Vector3(1f, 1f, 1f);
		item1.transform.GetChild(0).transform.localScale = new Vector3(20f, 20f, 20f);
		item1.gameObject.AddComponent<DanXiao>();
		// A zero-duration DOTween rotation sets the rotation to identity.
		item1.transform.DORotate(Vector3.zero, 0.0f, RotateMode.Fast);
		// Destroy takes effect at the end of the frame, so the Animator and Item are still
		// attached for the rest of this call.
		Destroy(item1.transform.GetComponent<Animator>());
		Destroy(item1.transform.GetComponent<Item>());
		// dAarray 1 marks a plain cell and CAarray keeps its colour index. The bomb helper below
		// writes 2 and 6 instead.
		SetArray.Instance.dAarray[row,column]=1;
		SetArray.Instance.CAarray[row,column]=ran;
	}
	/// <summary>
	/// Uses the same slot naming as the plain-cell helper. The boomObj prefab must carry a
	/// BoomItem, whose index receives countdown. CAarray gets 6, one past the 0–5 colour range, so
	/// it never equals a plain cell's colour.
	/// </summary>
	public void SetItemChushi帮助模式初始放置炸弹(int row,int column,int countdown) {
		GameObject pObj = GameObject.Find(string.Format("slot{0}", row*10+column));
		GameObject item1 = Instantiate(boomObj);
		item1.transform.SetParent(pObj.transform);
		item1.ddexSetLayer把父Layer赋给本对象及其子孙();
		item1.transform.localPosition = Vector3.zero;
		item1.transform.localScale = new Vector3(0.5f, 0.4f, 0.4f);
		item1.transform.GetComponent<BoomItem>().index= countdown;
		item1.transform.name = "Boom";
		SetArray.Instance.dAarray[row,column]=2;
		SetArray.Instance.CAarray[row,column]=6;
	}
	//消除方法开始，每次生成土块移动时开启携程，0.2s 判断 如果没有时间 数组为空 或 场上存在土块则 消除游戏结束
	IEnumerator timer()
	{
		// A coroutine runs synchronously up to its first yield, so this scan happens in the same
		// frame StartCoroutine is called. A freshly dealt cell sits at y -371.5934 plus its
		// offset. Of the offsets SetRandomItem uses, only 2×length does this: shape 38's top cell
		// lands at -271.59, above -278.
		for (int i = 0; i < list.Count; i++)
		{
			GameObject itemObj = GameObject.Find(list[i]);
			if (itemObj != null)
			{
				if (itemObj.transform.localPosition.y > -278)
				{
					isPandan = false;
				}
			}
		}

		// With no listed cell above -278, the coroutine waits 0.2 s. It then calls daojulose, or,
		// if ChongXin has run, consumes isChongxin instead, so a pending replacement suppresses
		// one call.
		if (isPandan)
		{
			yield return new WaitForSeconds(0.2f);
			if (!isChongxin)
			{
				SetArray.Instance.daojulose();
			}
			else
			{
				isChongxin = false;
			}
			// alose is reset only on this path. When a cell was above -278, neither alose nor
			// isChongxin is touched.
			SetArray.Instance.alose = 0;
		}
		// Reset on both paths. list is emptied only when the coroutine finishes, so names SetItem
		// adds during the 0.2 s wait are cleared with the rest.
		isPandan = true;
		list.Clear();
	}

	/// <summary>
	/// Returns 1–43 unchanged and folds 44–64 onto seven shapes in groups of three. With
	/// classic-mode draws of 1–64, shapes 39–42 and 25 each appear 4 times in 64 (once directly,
	/// three times through the map). Shapes 47 and 48 appear only 3 times in 64, because their own
	/// values are remapped, and 44–46 never appear. Example: 57 becomes 25. A value above 64
	/// matches no case and returns 0, which SetRandomItem turns into an empty piece.
	/// </summary>
	private int AddRandomNum增大出现的概率(int ran)
	{
		if (ran > 43)
		{
			int result = 0;
			switch (ran)
			{
				case 44:
					result = 39;
					break;
				case 45:
					result = 39;
					break;
				case 46:
					result = 39;
					break;
				case 47:
					result = 40;
					break;
				case 48:
					result = 40;
					break;
				case 49:
					result = 40;
					break;
				case 50:
					result = 41;
					break;
				case 51:
					result = 41;
					break;
				case 52:
					result = 41;
					break;
				case 53:
					result = 42;
					break;
				case 54:
					result = 42;
					break;
				case 55:
					result = 42;
					break;
				case 56:
					result = 25;
					break;
				case 57:
					result = 25;
					break;
				case 58:
					result = 25;
					break;
				case 59:
					result = 47;
					break;
				case 60:
					result = 47;
					break;
				case 61:
					result = 47;
					break;
				case 62:
					result = 48;
					break;
				case 63:
					result = 48;
					break;
				case 64:
					result = 48;
					break;
			}
			return result;
		}
		else
		{
			return ran;
		}
	}

	/// <summary>
	/// Set by ChongXin and consumed by the next timer pass that reaches its wait, where it replaces
	/// one daojulose call.
	/// </summary>
	private bool isChongxin = false;
	/// <summary>
	/// Bomb prefab instantiated by SetItemChushi帮助模式初始放置炸弹.
	/// </summary>
	public GameObject boomObj;
	/// <summary>
	/// Replaces a tray's piece with a single cell. str is read by position: the first character is
	/// the tray index, the second the cell count, and the last character is also parsed. Each of
	/// these must be a digit or int.Parse throws. Example: "143" gives tray 1 and count 4, so
	/// objects named 141–144 are destroyed.
	/// </summary>
	public void ChongXin(string str)
	{
		isChongxin = true;
		int num = int.Parse(str.Substring(str.Length - 1));
		int changdu = int.Parse(str.Substring(1, 1));
		int trayIndex = int.Parse(str.Substring(0, 1));
		// Names follow SetItem's {tray}{count}{cell} pattern, so the count given must match the
		// one used when the piece was dealt. Cells that are already gone make Find return null,
		// and the check skips them.
		for (int i = 0; i < changdu; i++)
		{
			if (GameObject.Find(string.Format("{0}{1}{2}", trayIndex, changdu, i + 1)) != null)
			{
				GameObject itemObj = GameObject.Find(string.Format("{0}{1}{2}", trayIndex, changdu, i + 1));
				Destroy(itemObj.gameObject);
			}
		}
		// Range(1, 2) always yields 1, so the replacement is a single cell. SetRandomItem also
		// rewrites that tray's matrix and row value and adds the new name to list.
		int ran = UnityEngine.Random.Range(1, 2);
		SetRandomItem(ran, trayIndex);
		// Keeps panduan1–3 in step with the new piece. A trayIndex outside 0–2 leaves them
		// unchanged.
		switch (trayIndex)
		{
			case 0:
				panduan1 = ran;
				break;
			case 1:
				panduan2 = ran;
				break;
			case 2:
				panduan3 = ran;
				break;
		}
	}

	/// <summary>
	/// Creates one tray cell at the tray anchor plus (itemX, itemY). mOne picks the anchor x: 0
	/// uses -198.9751, 1 uses tray2X, 2 uses tray3X. y is always -371.5934 and z -100. The name
	/// joins the three numbers, e.g. (1, 4, 3) gives "143", which ChongXin and timer look up with
	/// GameObject.Find. rancolor picks both the prefab and Item.ranColor, so the prefab must have
	/// an Item component.
	/// </summary>
	public void SetItem(float itemX, float itemY, int mOne, int mTwo, int mThree, int rancolor)
	{
		GameObject item1 = Instantiate(item[rancolor]);
		// Parented to this object, so Hide and Show also hide and show every tray cell.
		item1.transform.SetParent(transform);
		item1.transform.localScale = new Vector3(1, 1, 0.5f);
		item1.transform.GetChild(0).transform.localScale = new Vector3(15f, 15f, 15f);
		switch (mOne)
		{
			case 0:
				trayX = -198.9751f;
				break;
			case 1:
				trayX = tray2X;
				break;
			case 2:
				trayX = tray3X;
				break;
		}
		item1.transform.localPosition = new Vector3(trayX, -371.5934f, -100f);
		// The offset is added after the anchor is set, so cell offsets are measured from the tray
		// anchor.
		item1.transform.localPosition += new Vector3(itemX, itemY, 0);
		item1.transform.GetChild(0).transform.localPosition = new Vector3(0, 0, 0);
		item1.transform.name = string.Format("{0}{1}{2}", mOne, mTwo, mThree);
		item1.GetComponent<Item>().ranColor = rancolor;

		item1.ddexSetLayer把父Layer赋给本对象及其子孙();
		// Registered so the next timer pass scans this cell.
		list.Add(item1.transform.name);
	}

	/// <summary>
	/// 俄罗斯方块小块
	/// </summary>
	public void SetRandomItem(int shape, int mIndex)
	{
		// An id with no case keeps this zero matrix with row and times at 0, which gives a 0×0
		// tray matrix and creates no cells.
		int[,] arrayS = new int[5, 5];
		//代表第几行
		int row = 0;
		//代表第几个
		int times = 0;
		// Each case sets the matrix, row as its row count and times as its column count; e.g.
		// shape 7 is 2 rows by 3 columns. Several ids produce the same matrix and the same cell
		// layout: 27 and 36, 28 and 34, 29 and 35, 32 and 33.
		switch (shape)
		{
			#region 1*1小块
			case 1:
				arrayS = new int[,]
				{
						{1}
				};
				row = 1;
				times = 1;
				break;
			#endregion
			#region 1*2小块
			case 2:
				arrayS = new int[,]
				{
						{1,1}
				};
				row = 1;
				times = 2;
				break;
			case 22:
				arrayS = new int[,]
				{
						{1},
						{1}
				};
				row = 2;
				times = 1;
				break;
			#endregion
			#region 2*2小块
			case 3:
				arrayS = new int[,]
				{
						{0,1},
						{1,1}
				};
				row = 2;
				times = 2;
				break;
			case 4:
				arrayS = new int[,]
				{
						{1,0},
						{1,1}
				};
				row = 2;
				times = 2;
				break;
			case 5:
				arrayS = new int[,]
				{
						{1,1},
						{1,0}
				};
				row = 2;
				times = 2;
				break;
			case 6:
				arrayS = new int[,]
				{
						{1,1},
						{0,1}
				};
				row = 2;
				times = 2;
				break;
			#endregion
			#region 3*2小块
			case 7:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,0,0}
				};
				row = 2;
				times = 3;
				break;
			case 8:
				arrayS = new int[,]
				{
						{1,1},
						{0,1},
						{0,1}
				};
				row = 3;
				times = 2;
				break;
			case 9:
				arrayS = new int[,]
				{
						{0,0,1},
						{1,1,1}
				};
				row = 2;
				times = 3;
				break;
			case 23:
				arrayS = new int[,]
				{
						{1,0},
						{1,0},
						{1,1}
				};
				row = 3;
				times = 2;
				break;
			case 10:
				arrayS = new int[,]
				{
						{1,1,0},
						{0,1,1}
				};
				row = 2;
				times = 3;
				break;
			case 24:
				arrayS = new int[,]
				{
						{0,1},
						{1,1},
						{1,0}
				};
				row = 3;
				times = 2;
				break;
			case 11:
				arrayS = new int[,]
				{
						{1,1,1},
						{0,1,0}
				};
				row = 2;
				times = 3;
				break;
			case 12:
				arrayS = new int[,]
				{
						{1,0},
						{1,1},
						{1,0}
				};
				row = 3;
				times = 2;
				break;
			case 13:
				arrayS = new int[,]
				{
						{0,1},
						{1,1},
						{0,1}
				};
				row = 3;
				times = 2;
				break;
			case 14:
				arrayS = new int[,]
				{
						{0,1,0},
						{1,1,1}
				};
				row = 2;
				times = 3;
				break;
			#endregion
			#region 4*1 4*2小块
			case 15:
				arrayS = new int[,]
				{
						{1},
						{1},
						{1},
						{1}
				};
				row = 4;
				times = 1;
				break;
			case 16:
				arrayS = new int[,]
				{
						{1,1,1,1}
				};
				row = 1;
				times = 4;
				break;
			#endregion
			#region 3*3小块
			case 17:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,0,1}
				};
				row = 2;
				times = 3;
				break;
			case 18:
				arrayS = new int[,]
				{
						{1,0,1},
						{1,1,1}
				};
				row = 2;
				times = 3;
				break;
			case 19:
				arrayS = new int[,]
				{
						{1,1},
						{1,0},
						{1,1}
				};
				row = 3;
				times = 2;
				break;
			case 20:
				arrayS = new int[,]
				{
						{1,1},
						{0,1},
						{1,1}
				};
				row = 3;
				times = 2;
				break;
			case 21:
				arrayS = new int[,]
				{
						{0,1,0},
						{1,1,1},
						{0,1,0}
				};
				row = 3;
				times = 3;
				break;
			case 25:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,1,1},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			#endregion
			#region 2*2 3*3小块
			case 26:
				arrayS = new int[,]
				{
						{1,1},
						{1,1}
				};
				row = 2;
				times = 2;
				break;
			case 27:
				arrayS = new int[,]
				{
						{1,0,0},
						{1,0,0},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 28:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,0,0},
						{1,0,0}
				};
				row = 3;
				times = 3;
				break;
			case 29:
				arrayS = new int[,]
				{
						{1,1,1},
						{0,0,1},
						{0,0,1}
				};
				row = 3;
				times = 3;
				break;
			case 30:
				arrayS = new int[,]
				{
						{1,1,1}
				};
				row = 1;
				times = 3;
				break;
			case 31:
				arrayS = new int[,]
				{
						{1},
						{1},
						{1}
				};
				row = 3;
				times = 1;
				break;
			case 32:
				arrayS = new int[,]
				{
						{0,0,1},
						{0,0,1},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 33:
				arrayS = new int[,]
				{
						{0,0,1},
						{0,0,1},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 34:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,0,0},
						{1,0,0}
				};
				row = 3;
				times = 3;
				break;
			case 35:
				arrayS = new int[,]
				{
						{1,1,1},
						{0,0,1},
						{0,0,1}
				};
				row = 3;
				times = 3;
				break;
			case 36:
				arrayS = new int[,]
				{
						{1,0,0},
						{1,0,0},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;

			#endregion
			#region 5*1，1*5 5连块
			case 37:
				arrayS = new int[,]
				{
						{1,1,1,1,1}
				};
				row = 1;
				times = 5;
				break;
			case 38:
				arrayS = new int[,]
				{
						{1},
						{1},
						{1},
						{1},
						{1}
				};
				row = 5;
				times = 1;
				break;
			case 39:
				arrayS = new int[,]
				{
						{1,1,1},
						{0,0,1},
						{0,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 40:
				arrayS = new int[,]
				{
						{0,0,1},
						{1,0,1},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 41:
				arrayS = new int[,]
				{
						{1,1,1},
						{1,0,1},
						{1,0,0}
				};
				row = 3;
				times = 3;
				break;
			case 42:
				arrayS = new int[,]
				{
						{1,1,0},
						{1,0,0},
						{1,1,1}
				};
				row = 3;
				times = 3;
				break;
			case 43:
				arrayS = new int[,]
				{
						{1,1},
						{1,0},
						{1,0}
				};
				row = 3;
				times = 2;
				break;
			case 44:
				arrayS = new int[,]
				{
						{1,0,0},
						{1,1,1}
				};
				row = 2;
				times = 3;
				break;
			case 45:
				arrayS = new int[,]
				{
						{0,1},
						{0,1},
						{1,1}
				};
				row = 3;
				times = 2;
				break;
			case 46:
				arrayS = new int[,]
				{
						{1,1,1},
						{0,0,1}
				};
				row = 2;
				times = 3;
				break;
			case 47:
				arrayS = new int[,]
				{
						{0,1,1},
						{1,1,0}
				};
				row = 2;
				times = 3;
				break;
			case 48:
				arrayS = new int[,]
				{
						{1,0},
						{1,1},
						{0,1}
				};
				row = 3;
				times = 2;
				break;
			#endregion
		}
		//随机一个颜色，同一个大块颜色一致
		int rancolor = UnityEngine.Random.Range(0, 6);
		//存储下当前的标记位置，
		int cellNumber = 1;
		// One colour is drawn per piece before the loop, so all its cells match. The tray's matrix
		// is reallocated to the shape's size. For mIndex outside 0–2 no matrix or row value is
		// stored, but cells are still created.
		if (mIndex == 0)
		{
			array1 = new int[row, times];
		}
		else if (mIndex == 1)
		{
			array2 = new int[row, times];
		}
		else if (mIndex == 2)
		{
			array3 = new int[row, times];
		}
		// Walks the matrix top to bottom, left to right. cellNumber counts the 1s in that order,
		// and each case below maps the nth filled entry to a hand-written offset. The offsets are
		// not derived from i and j, so changing a matrix also requires changing its case below.
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < times; j++)
			{
				if (mIndex == 0)
				{
					array1[i, j] = arrayS[i, j];
					row1 = row;
				}
				else if (mIndex == 1)
				{
					array2[i, j] = arrayS[i, j];
					row2 = row;
				}
				else if (mIndex == 2)
				{
					array3[i, j] = arrayS[i, j];
					row3 = row;
				}

				// Only filled entries create a cell and advance cellNumber.
				if (arrayS[i, j] == 1)
				{
					// Example, shape 9 ({0,0,1},{1,1,1}): the 1s in scan order are (0,2), (1,0),
					// (1,1) and (1,2). They become cells 1–4 at offsets (50,25), (-50,-25),
					// (0,-25) and (50,-25), a block centred on the anchor, with halflength on y
					// because the height of two rows is even.
					switch (shape)
					{
						#region 1*1小块
						case 1:
							if (cellNumber == 1)
							{
								SetItem(0, 0, mIndex, 1, 1, rancolor);
							}
							break;
						#endregion
						#region 1*2小块
						case 2:
							if (cellNumber == 1)
							{
								SetItem(-halflength, 0, mIndex, 2, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, 0, mIndex, 2, 2, rancolor);
							}
							break;
						case 22:
							if (cellNumber == 1)
							{
								SetItem(0, halflength, mIndex, 2, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, -halflength, mIndex, 2, 2, rancolor);
							}
							break;
						#endregion
						#region 2*2小块
						case 3:
							if (cellNumber == 1)
							{
								SetItem(halflength, halflength, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, -halflength, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, -halflength, mIndex, 3, 3, rancolor);
							}
							break;
						case 4:
							if (cellNumber == 1)
							{
								SetItem(-halflength, halflength, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, -halflength, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, -halflength, mIndex, 3, 3, rancolor);
							}
							break;
						case 5:
							if (cellNumber == 1)
							{
								SetItem(-halflength, halflength, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, halflength, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, -halflength, mIndex, 3, 3, rancolor);
							}
							break;
						case 6:
							if (cellNumber == 1)
							{
								SetItem(-halflength, halflength, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, halflength, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, -halflength, mIndex, 3, 3, rancolor);
							}
							break;
						#endregion
						#region 3*2小块
						case 7:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								// halflength - halflength is 0, and the next cell's halflength +
								// length - halflength is 50, so shape 7's top row sits at x -50, 0
								// and 50.
								SetItem(halflength - halflength, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength + length - halflength, halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 8:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, length, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 9:
							if (cellNumber == 1)
							{
								SetItem(length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, -halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 23:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, -length, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 10:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 24:
							if (cellNumber == 1)
							{
								SetItem(halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 11:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength + length - halflength, halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 12:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 4, 1, rancolor);
							}
							else if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							else if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							else if (cellNumber == 4)
							{
								SetItem(-halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 13:
							if (cellNumber == 1)
							{
								SetItem(halflength, length, mIndex, 4, 1, rancolor);
							}
							else if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							else if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							else if (cellNumber == 4)
							{
								SetItem(halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 14:
							if (cellNumber == 1)
							{
								SetItem(0, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, -halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						#endregion
						#region 4*1 4*2小块
						case 15:
							if (cellNumber == 1)
							{
								// Shape 15 has four rows, an even count, so its cells sit at y 75,
								// 25, -25 and -75 around the anchor.
								SetItem(0, length + halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -halflength - length, mIndex, 4, 4, rancolor);
							}
							break;
						case 16:
							if (cellNumber == 1)
							{
								SetItem(-halflength - length, 0, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength + length, 0, mIndex, 4, 4, rancolor);
							}
							break;
						#endregion
						#region 3*3小块
						case 17:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, halflength, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, halflength, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, -halflength, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -halflength, mIndex, 5, 5, rancolor);
							}
							break;
						case 18:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(length, halflength, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -halflength, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -halflength, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -halflength, mIndex, 5, 5, rancolor);
							}
							break;
						case 19:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, 0, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-halflength, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(halflength, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 20:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-halflength, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(halflength, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 21:
							if (cellNumber == 1)
							{
								SetItem(0, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, 0, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 25:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 9, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 9, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 9, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, 0, mIndex, 9, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, 0, mIndex, 9, 5, rancolor);
							}
							if (cellNumber == 6)
							{
								SetItem(length, 0, mIndex, 9, 6, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(-length, -length, mIndex, 9, 7, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -length, mIndex, 9, 8, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 9, 9, rancolor);
							}
							break;
						#endregion
						#region 2*2 3*3小块
						case 26:
							if (cellNumber == 1)
							{
								SetItem(-halflength, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 27:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 28:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(-length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 29:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						// Shapes 30 and 31 use 3 as the count digit in their names, so ChongXin
						// needs 3 as its second character to find these cells.
						case 30:
							if (cellNumber == 1)
							{
								SetItem(-length, 0, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, 0, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, 0, mIndex, 3, 3, rancolor);
							}
							break;
						case 31:
							if (cellNumber == 1)
							{
								SetItem(0, length, mIndex, 3, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, 0, mIndex, 3, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -length, mIndex, 3, 3, rancolor);
							}
							break;
						case 32:
							if (cellNumber == 1)
							{
								SetItem(length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 33:
							if (cellNumber == 1)
							{
								SetItem(length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 34:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(-length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 35:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						case 36:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -length, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, -length, mIndex, 5, 5, rancolor);
							}
							break;
						#endregion
						#region 5*1，1*5小块
						case 37:
							if (cellNumber == 1)
							{
								// The five-cell bars reach 2×length (100) from the anchor on each
								// side of the middle cell.
								SetItem(-2 * length, 0, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, 0, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, 0, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, 0, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(2 * length, 0, mIndex, 5, 5, rancolor);
							}
							break;
						case 38:
							if (cellNumber == 1)
							{
								SetItem(0, 2 * length, mIndex, 5, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 5, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, 0, mIndex, 5, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -length, mIndex, 5, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -2 * length, mIndex, 5, 5, rancolor);
							}
							break;
						#endregion
						case 39:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 6, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 6, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 6, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, 0, mIndex, 6, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -length, mIndex, 6, 5, rancolor);
							}
							if (cellNumber == 6)
							{
								SetItem(length, -length, mIndex, 6, 6, rancolor);
							}
							break;
						case 40:
							if (cellNumber == 1)
							{
								SetItem(length, length, mIndex, 6, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, 0, mIndex, 6, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, 0, mIndex, 6, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, -length, mIndex, 6, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -length, mIndex, 6, 5, rancolor);
							}
							if (cellNumber == 6)
							{
								SetItem(length, -length, mIndex, 6, 6, rancolor);
							}
							break;
						case 41:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 6, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 6, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, length, mIndex, 6, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, 0, mIndex, 6, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(length, 0, mIndex, 6, 5, rancolor);
							}
							if (cellNumber == 6)
							{
								SetItem(-length, -length, mIndex, 6, 6, rancolor);
							}
							break;
						case 42:
							if (cellNumber == 1)
							{
								SetItem(-length, length, mIndex, 6, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, length, mIndex, 6, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, 0, mIndex, 6, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-length, -length, mIndex, 6, 4, rancolor);
							}
							if (cellNumber == 5)
							{
								SetItem(0, -length, mIndex, 6, 5, rancolor);
							}
							if (cellNumber == 6)
							{
								SetItem(length, -length, mIndex, 6, 6, rancolor);
							}
							break;
						case 43:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, length, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, 0, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(-halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 44:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-length, -halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(0, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 45:
							if (cellNumber == 1)
							{
								SetItem(halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(halflength, 0, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-halflength, -length, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
						case 46:
							if (cellNumber == 1)
							{
								SetItem(-length, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(0, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(length, halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(length, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						// Through mRandomItem, shapes 47 and 48 are reached only by AddRandomNum's
						// remapping in classic mode, because the other branches draw below 43.
						case 47:
							if (cellNumber == 1)
							{
								SetItem(0, halflength, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(length, halflength, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(-length, -halflength, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(0, -halflength, mIndex, 4, 4, rancolor);
							}
							break;
						case 48:
							if (cellNumber == 1)
							{
								SetItem(-halflength, length, mIndex, 4, 1, rancolor);
							}
							if (cellNumber == 2)
							{
								SetItem(-halflength, 0, mIndex, 4, 2, rancolor);
							}
							if (cellNumber == 3)
							{
								SetItem(halflength, 0, mIndex, 4, 3, rancolor);
							}
							if (cellNumber == 4)
							{
								SetItem(halflength, -length, mIndex, 4, 4, rancolor);
							}
							break;
					}
					// Advanced only after a filled entry, so it is always one more than the number
					// of cells handled so far.
					cellNumber++;
				}
			}
		}

	}
	/// <summary>
	/// 隐藏土块
	/// </summary>
	public void Hide() { gameObject.SetActive(false); }

	/// <summary>
	/// 显示土块
	/// </summary>
	public void Show() { gameObject.SetActive(true); }
}
