/*
 * Drives one cell of a multi-cell piece that the player drags from one of three panels onto a
 * 10×10 board, or taps to rotate. Each cell carries its own Item, and the cells of a piece find
 * each other with GameObject.Find by names built from the same first two digits. A press records
 * where the other cells sit relative to this one. A drag moves all of them and asks the parent,
 * through SendMessageUpwards, for placement feedback. A release without drag rotates them 90°, and
 * a release after a drag either snaps every cell into a board slot or returns it to rest. Shared
 * GamePref flags and a static field let only one press at a time own the interaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity calls the pointer and drag handlers in the order down, drag, up, then end drag.
/// OnPointerUp picks the tap path or leaves the drop to OnEndDrag, so that order matters.
/// </summary>
public class Item : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler
{

    /// <summary>
    /// Canvas rect used to convert screen pointer positions into the local space that
    /// anchoredPosition uses. Start overwrites it with the object found by the name "Canvas".
    /// </summary>
    public RectTransform canvas;
    RectTransform pickItem;
    /// <summary>
    /// Anchored position minus pointer position at press time. It is added back during drag so the
    /// cell does not jump under the finger.
    /// </summary>
    Vector2 offset;
    /// <summary>
    /// Rest anchored position that a failed drop restores. The tap-rotation path rewrites it for
    /// every cell so snap-back goes to the rotated place.
    /// </summary>
    public Vector2 alocalPosition;
    Vector2 offsetPos = new Vector2(0, 15f);
    string aName;
    /// <summary>
    /// The three digits parsed from the object name in Start: aOne picks the panel (0–2), aTwo is
    /// the cell count of the piece, aThree is this cell's 1-based index.
    /// </summary>
    public int aOne;
    public int aTwo;
    public int aThree;

    int aXChushi = -267;
    int aYChushi = 352;
    int aLen = 30;
    //点击时物体与周围物体的距离
    Vector2 aOffset;
    /// <summary>
    /// Per-sibling anchored offsets from this cell, indexed by sibling number minus one. The entry
    /// for this cell's own index stays zero.
    /// </summary>
    Vector2[] aOffsets;

    //初始中心位置
    Vector2 aX1 = new Vector2(-199, -372);
    Vector2 aX2 = new Vector2(0, -372);
    Vector2 aX3 = new Vector2(199, -372);

    /// <summary>
    /// This cell's rest offset from its panel centre. OnDrag adds it to the pointer-driven
    /// position.
    /// </summary>
    Vector2 offsetDrag;
    /// <summary>
    /// Lift of (0, 200) applied while dragging, so the piece is drawn above the pointer.
    /// </summary>
    Vector2 offsetPos1;
    /// <summary>
    /// isDarg and isDargs are set once a drag reaches the move branch. isDowns is set by an
    /// accepted press. Together they choose between rotation and drop on release.
    /// </summary>
    bool isDarg = false;
    bool isDargs = false;
    bool isDowns = false;
    bool isSet = false;
    /// <summary>
    /// Result of the drop test for this cell. The release paths read it right after sending
    /// ReciveSendMessageUpwards.
    /// </summary>
    public bool isCanPut = false;
    bool isCanPutIs = false;

    Vector2 offsetPos2 = new Vector2(0, -5f);
    float slotPosX;
    float slotPosY;

    public int[,] array = new int[10, 10];
    int[,] sArray = new int[10, 10];

    /// <summary>
    /// Preview test result for this cell, read in OnDrag right after sending mIsCanSet upwards.
    /// </summary>
    public bool isCanSet;

    /// <summary>
    /// Name of the board slot under this cell, such as "slot22". It is written only when isCanSet
    /// becomes true.
    /// </summary>
    public string setName = string.Empty;

    public string[] nameArray;

    public List<string> listname = new List<string>();
    /// <summary>
    /// Colour value written into SetArray.CAarray on placement and passed to mDes.
    /// </summary>
    public int ranColor;
    Vector2 chushipos;
    /// <summary>
    /// World offset of this cell from its panel's rotation centre. The drop branch subtracts it
    /// from the placed position to find where the score effect is shown.
    /// </summary>
    Vector3 scorePos;

    Vector2 centerPos;
    /// <summary>
    /// False when a press arrived while another press already owned the interaction. OnDrag then
    /// ignores that pointer until OnPointerUp sets it back to true.
    /// </summary>
    private bool _第二次点击抬起 = true;
    private bool canDrag = true;
    float dragY1;
    float dragX1;
    /// <summary>
    /// Becomes true once the pointer leaves the 60-unit dead zone. After that, small moves no
    /// longer freeze the piece. Both release paths clear it.
    /// </summary>
    bool dragMoved;
    private bool isClickUp = true;
    /// <summary>
    /// Counts how often this Item triggered the rotate hint, so Help.RotateShouzhi fires at most
    /// once per Item.
    /// </summary>
    int rotateshouzhi;
    bool isCanrotate;
    private bool is是否原地点击没有进行拖拽 = true;//默认为没有拖拽
    /// <summary>
    /// Static, so it is shared by every Item. It is true while a drag's pointer is still down, and
    /// OnEndDrag only drops the piece once OnPointerUp has cleared it.
    /// </summary>
    private static bool is拖拽过程中没有松开 = false;
    void Start()
    {
        pickItem = GetComponent<RectTransform>();
        canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();

        // The rest positions are captured before any drag. Both local and world forms are stored
        // because rotation and scoring work in world space.
        alocalPosition = (Vector2)transform.localPosition;
        chushipos = (Vector2)transform.position;
        aName = transform.name;
        // The name must hold digits at these positions, or int.Parse throws. For example, "042"
        // gives aOne 0, aTwo 4 and aThree 2, and the siblings are then "041", "043" and "044".
        aThree = int.Parse(aName.Substring(aName.Length - 1));
        aTwo = int.Parse(aName.Substring(1, 1));
        aOne = int.Parse(aName.Substring(0, 1));
        nameArray = new string[aTwo];
        aOffsets = new Vector2[aTwo];
        // Each panel index has a hard-coded world centre: (-1.99, -3.72), (0, -3.72) or (1.99,
        // -3.72). The same centres are used as rotation pivots on tap, so they must stay in step
        // with those cases.
        if (aOne == 0)
        {
            //父物体中心坐标
            centerPos = (Vector2)GameObject.Find("ItemPanel1").transform.localPosition;
            offsetDrag = alocalPosition - centerPos;


            scorePos = transform.position - new Vector3(-1.99f, -3.72f, 0);
            offsetPos1 = new Vector2(0, 200);
        }
        else if (aOne == 1)
        {
            centerPos = (Vector2)GameObject.Find("ItemPanel2").transform.localPosition;
            offsetDrag = alocalPosition - centerPos;
            scorePos = transform.position - new Vector3(0, -3.72f, 0);
            offsetPos1 = new Vector2(0, 200);
        }
        else if (aOne == 2)
        {
            centerPos = (Vector2)GameObject.Find("ItemPanel3").transform.localPosition;
            offsetDrag = alocalPosition - centerPos;

            scorePos = transform.position - new Vector3(1.99f, -3.72f, 0);
            offsetPos1 = new Vector2(0, 200);
        }
        // Only cells whose rest local y is above -270 send ChongXin with their name to ancestors.
        // The send happens during Start.
        if (alocalPosition.y > -270)
        {
            SendMessageUpwards("ChongXin", aName);
        }
        // The dead-zone reference is world position times 100. OnDrag compares the pointer's
        // canvas-local position against it. For example, world x -1.99 gives -199, so a pointer at
        // x -150 stays inside the zone and one at x -130 leaves it.
        dragY1 = transform.position.y * 100;
        dragX1 = transform.position.x * 100;

        // Every new Item resets the shared lock, so spawning a piece also frees any press state
        // left by earlier pieces.
        PanDuan判断第二次按下的变量初始化();
    }

    /// <summary>
    /// Clears the shared press lock to its idle state: clicks allowed, drag finished, no owner
    /// name, static drag flag false. OnPointerDown accepts a new press only in this state.
    /// </summary>
    private void PanDuan判断第二次按下的变量初始化()
    {
        is拖拽过程中没有松开 = false;
        is是否原地点击没有进行拖拽 = true;//默认为点击原地抬起
        GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
        GamePref.sInstance.is是否结束拖拽Game中 = true;
        GamePref.sInstance.str点击的是哪个物体Game中 = String.Empty;
        _第二次点击抬起 = true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("左边按下");

        // A press is accepted only when all three shared flags show the idle state. Accepting it
        // claims the lock at once, so a second finger on any Item falls into the else branch.
        if (GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 && GamePref.sInstance.is是否结束拖拽Game中 && GamePref.sInstance.str点击的是哪个物体Game中 == String.Empty)
        {
            _第二次点击抬起 = true;
            GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = false;
            GamePref.sInstance.str点击的是哪个物体Game中 = gameObject.name;
            GamePref.sInstance.is是否结束拖拽Game中 = false;
            RENLAVO.DDLog.Log("左边模式 按下.....GARTENEX" + gameObject.name);
            // While GameOverLookAd游戏结束看广告 is 1, the press still claims the lock but does nothing
            // else.
            if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)
            {

                return;

            }
            if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0 && DontDestroy.Instance.IsCan能否同时点击物体(aOne))
            {

                GamePool.SpawnAS点击物体声音();

                // A press while SetArray.isClick is set first cancels that state. It hides
                // DaoJuMaskDan, sets TimePause to 0 and calls SlotPanel.DaoJu棋盘下降.
                if (SetArray.Instance.isClick && GamePref.sInstance.GameOverLookAd游戏结束看广告 == 0)
                {
                    SetArray.Instance.isClick = false;
                    SetArray.Instance.DaoJuMaskDan.gameObject.SetActive(false);
                    GamePref.sInstance.TimePause = 0;
                    SlotPanel.Instance.DaoJu棋盘下降();
                }
                isDowns = true;
                Vector2 screenPos = eventData.position;
                Vector2 localPos0;
                // The conversion can fail, in which case offset keeps the value from the previous
                // press.
                bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenPos, eventData.enterEventCamera, out localPos0);
                if (isRect)
                {
                    offset = pickItem.anchoredPosition - localPos0;
                }
                // In RotateMode the sibling offsets are recorded only after IsCanRotate123 has
                // been called on this Item.
                if (SlotPanel.Instance.gameMode != GameMode.RotateMode || isCanrotate)
                {
                    // Siblings are looked up by name at every event instead of cached. Placed
                    // cells are renamed to "item", so they drop out of these lookups.
                    for (int i = 1; i <= aTwo; i++)
                    {
                        if (i != aThree)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                aOffsets[i - 1] = cell.transform.GetComponent<RectTransform>().anchoredPosition - transform.GetComponent<RectTransform>().anchoredPosition;
                            }
                        }
                    }
                }
            }
        }
        else {
            //表示第二次按下，那么抬起的时候期间内做的操作是无效的。
            _第二次点击抬起 = false;

        }
    }


    public void OnDrag(PointerEventData eventData)
    {
        // Only the press that owns the lock moves the piece. A second concurrent press leaves
        // _第二次点击抬起 false and is ignored here.
        if (_第二次点击抬起) {
            //拖拽 处理
            is是否原地点击没有进行拖拽 = false;
            is拖拽过程中没有松开 = true;
            if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)
            {
                return;
            }
            if (canDrag && GamePref.sInstance.IsDrag是否可以拖拽物体 == 0 && DontDestroy.Instance.IsCan能否同时点击物体(aOne))
            {
                isDarg = true;
                isDargs = true;
                Vector2 localPos;
                Vector2 screenPos = eventData.position;
                bool isRect = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, screenPos, eventData.enterEventCamera, out localPos);
                // The dead zone applies only until the first real move. The piece stays put while
                // the pointer is within 60 units on both axes of the reference point.
                if (Mathf.Abs(localPos.y - dragY1) < 60 && Mathf.Abs(localPos.x - dragX1) < 60 && !dragMoved)
                {
                    return;
                }
                dragMoved = true;
                // While dragged, the child's scale is raised to (20, 20, 40) from the rest value
                // (15, 15, 30) that the release paths restore.
                transform.localScale = new Vector3(1, 1, 1);
                transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                if (SlotPanel.Instance.gameMode != GameMode.RotateMode || isCanrotate)
                {
                    if (isRect)
                    {
                        // The new position is pointer + (press anchor − press pointer) + (rest −
                        // panel centre) + (0, 200). So with the pointer unmoved, the cell moves by
                        // its panel offset plus 200 up.
                        pickItem.anchoredPosition = localPos + offset + offsetDrag + offsetPos1;
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    // Siblings are placed at 1.2 times their recorded offsets, so
                                    // the dragged shape is spread 20% wider than at rest.
                                    cell.transform.GetComponent<RectTransform>().anchoredPosition = aOffsets[i - 1] * 1.2f + pickItem.anchoredPosition;
                                    cell.transform.localScale = new Vector3(1, 1, 1);
                                    cell.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 40);
                                }
                            }
                        }
                    }
                }


                // SendMessageUpwards runs receivers synchronously, so any ancestor update of
                // isCanSet is already visible on the next line.
                SendMessageUpwards("mIsCanSet");
                if (isCanSet)
                {
                    // The preview counts only if every cell of the piece reports isCanSet. The
                    // first sibling that does not turns this cell's flag off.
                    for (int i = 1; i <= aTwo; i++)
                    {
                        if (i != aThree)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                if (!cell.transform.GetComponent<Item>().isCanSet)
                                {
                                    isCanSet = false;
                                    break;

                                }
                            }
                        }
                    }
                    if (isCanSet)
                    {
                        // Gathers the slot name of every cell in index order, with this cell's own
                        // setName at index aThree−1. The array is sent with mIsCanSet1. Otherwise
                        // mIsCanSet2 is sent.
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    nameArray[i - 1] = cell.transform.GetComponent<Item>().setName;
                                }
                            }
                            else
                            {
                                nameArray[i - 1] = setName;
                            }
                        }
                        SendMessageUpwards("mIsCanSet1", nameArray);
                    }
                    else
                    {
                        SendMessageUpwards("mIsCanSet2");
                    }
                }
                else
                {
                    SendMessageUpwards("mIsCanSet2");
                }
            }
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("upup");
        // A tap runs the release here only if no drag is still open. A drag release is left to
        // OnEndDrag, which Unity calls after this method.
        if (is是否原地点击没有进行拖拽)
        {
            //表示没有拖拽,处理原地点击的事件。
            if (!is拖拽过程中没有松开)
            {
                RENLAVO.DDLog.Log("进原地");
                OnUp原地点击抬起延时执行的事件();
            }
        }
        else
        {
            //表示进行了拖拽,拖拽之后才会触发OnEndDrag方法
            RENLAVO.DDLog.Log("进拖拽");
            // For the owning press, clearing the static flag lets the following OnEndDrag perform
            // the drop. For a second press, only its own gate is reset, so its OnEndDrag does
            // nothing.
            if (_第二次点击抬起)
            {
                is拖拽过程中没有松开 = false;
            }
            else
            {
                _第二次点击抬起 = true;
            }
        }
    }

    /// <summary>
    /// Tap release path. It frees the shared lock and lets all items be clicked again. Then it
    /// either rotates the piece, if it was pressed but not dragged, or performs the drop logic if
    /// isDarg is set.
    /// </summary>
    void OnUp原地点击抬起延时执行的事件()
    {
        {
            RENLAVO.DDLog.Log("原地抬起");
            GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
            GamePref.sInstance.str点击的是哪个物体Game中 = String.Empty;
            GamePref.sInstance.is是否结束拖拽Game中 = true;//抬起的是否就表示结束拖拽
            dragMoved = false;
            DontDestroy.Instance.AllCanClick();
            if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0)
            {
                if (SlotPanel.Instance.gameMode != GameMode.RotateMode || isCanrotate)
                {
                    if (isDowns && !isDargs)
                    {
                        // This loop includes i equal to aThree, so this cell turns with the
                        // others.
                        for (int i = 1; i <= aTwo; i++)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                switch (aOne)
                                {
                                    case 0:
                                        // Each cell orbits 90° clockwise, around axis (0, 0, −1),
                                        // about its panel's hard-coded centre. After the loop,
                                        // scorePos holds this cell's rotated offset from that
                                        // centre, because the value is recomputed after each cell
                                        // turns.
                                        cell.transform.RotateAround(new Vector3(-1.99f, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                        scorePos = transform.position - new Vector3(-1.99f, -3.72f, 0);
                                        break;
                                    case 1:
                                        cell.transform.RotateAround(new Vector3(0, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                        scorePos = transform.position - new Vector3(0, -3.72f, 0);
                                        break;
                                    case 2:
                                        cell.transform.RotateAround(new Vector3(1.99f, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                        scorePos = transform.position - new Vector3(1.99f, -3.72f, 0);
                                        break;
                                }
                                // Storing the new local position makes a later failed drop snap
                                // back to the rotated layout, not the old one.
                                cell.transform.GetComponent<Item>().alocalPosition = (Vector2)cell.transform.localPosition;
                                // For a rotation only about z, clearing the z component leaves
                                // only w. That represents no rotation, so each cell's position
                                // turns while the cell itself stays upright.
                                Quaternion quaternion = cell.transform.rotation;
                                quaternion.z = 0;
                                cell.transform.rotation = quaternion;
                            }
                        }
                        isDowns = false;
                        if (isCanrotate)
                        {
                            // The switch on a constant always takes case 0. The help hint fires on
                            // the first rotation of this Item when either help mode flag is 0 or
                            // GameMode游戏模式 is 9.
                            switch (0)
                            {
                                case 0:
                                    if (GamePref.sInstance.HelpMode帮助模式2 == 0 || GamePref.sInstance.HelpMode帮助模式4 == 0 || GamePref.sInstance.GameMode游戏模式 == 9)
                                    {
                                        if (rotateshouzhi == 0)
                                        {
                                            Help.Instance.RotateShouzhi();
                                            rotateshouzhi++;
                                        }
                                    }
                                
                                 
                                    break;
                              
                            }
                        }
                    }
                    if (isDarg)
                    {
                        SendMessageUpwards("ReciveSendMessageUpwards");
                        // The drop succeeds only if this cell and every sibling report isCanPut.
                        // The first sibling that fails clears this cell's flag.
                        if (isCanPut)
                        {
                            for (int i = 1; i <= aTwo; i++)
                            {
                                if (i != aThree)
                                {
                                    string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                    if (GameObject.Find(cellName) != null)
                                    {
                                        GameObject cell = GameObject.Find(cellName);
                                        if (!cell.transform.GetComponent<Item>().isCanPut)
                                        {
                                            isCanPut = false;
                                            break;
                                        }

                                    }
                                }
                            }
                            if (isCanPut)
                            {
                                // Siblings are placed before this cell. Each SetItem renames its
                                // object to "item", so the snap-back loop below no longer finds
                                // placed siblings.
                                for (int i = 1; i <= aTwo; i++)
                                {
                                    if (i != aThree)
                                    {
                                        string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                        if (GameObject.Find(cellName) != null)
                                        {
                                            GameObject cell = GameObject.Find(cellName);
                                            cell.transform.GetComponent<Item>().SetItem();
                                        }
                                    }
                                }
                                SetItem();
                                // In HelpMode, helpaa counts placements. The placement tests
                                // accept only the panel whose aOne equals it, which forces panels
                                // 0, 1, 2 in order.
                                if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
                                {
                                    Help.Instance.helpaa++;
                                }
                                SendMessageUpwards("mIsCanSet2");
                                {
                                    SetArray.Instance.GGbushu过关步数++;
                                    // position − scorePos gives the point that keeps the same
                                    // offset from this cell as the panel centre had, raised 0.3 on
                                    // y.
                                    SetArray.Instance.mDes(new Vector3(transform.position.x - scorePos.x, transform.position.y - scorePos.y + 0.3f, -1), aTwo, ranColor);
                                    SendMessageUpwards("ReciveIndex", 1);
                                    // Score rises by one per cell, and m达到分数 runs after each
                                    // single increment, not once for the total.
                                    for (int i = 0; i < aTwo; i++)
                                    {
                                        SetArray.Instance.score++;
                                        SetArray.Instance.m达到分数();
                                    }
                                    SendMessageUpwards("mIsLose", aOne);
                                    GamePool.SpawnAS放下物体声音();
                                }
                            }
                            else
                            {
                                // Failed drop: this cell returns to its stored rest position and
                                // rest scale. The loop below does the same for every sibling still
                                // found by name.
                                pickItem.anchoredPosition = alocalPosition;
                                pickItem.localScale = new Vector3(1, 1, 1);
                                pickItem.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                            }
                        }
                        else
                        {
                            pickItem.anchoredPosition = alocalPosition;
                            pickItem.localScale = new Vector3(1, 1, 1);
                            pickItem.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                        }
                        if (gameObject != null)
                        {
                            for (int i = 1; i <= aTwo; i++)
                            {
                                if (i != aThree)
                                {
                                    string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                    if (GameObject.Find(cellName) != null)
                                    {
                                        GameObject cell = GameObject.Find(cellName);
                                        cell.transform.GetComponent<RectTransform>().anchoredPosition = cell.transform.GetComponent<Item>().alocalPosition;
                                        cell.transform.localScale = new Vector3(1, 1, 1);
                                        cell.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                                    }
                                }
                            }
                        }
                        isDarg = false;
                        isDargs = false;
                    }
                }
            }

        }
        // After either outcome, the dead-zone y reference follows the cell's current world y, and
        // the tap flag goes back to its default of no drag.
        dragY1 = transform.position.y * 100;
        is是否原地点击没有进行拖拽 = true;

    }

    /// <summary>
    /// Drag release path, reached only from OnEndDrag. Its gate requires that the lock is held,
    /// that this object owns it, and that the drag-ended flag is set. The body repeats the tap
    /// release, so a change to one must be made in both.
    /// </summary>
    void OnUp拖拽抬起延时执行的事件()
    {
        RENLAVO.DDLog.Log("左边抬起");

        if (!GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 && gameObject.name == GamePref.sInstance.str点击的是哪个物体Game中 && GamePref.sInstance.is是否结束拖拽Game中)
        {
            {
                GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
                GamePref.sInstance.str点击的是哪个物体Game中 = String.Empty;
                RENLAVO.DDLog.Log("左边模式 抬起.....................................GARTENEX" + gameObject.name);
                dragMoved = false;
                DontDestroy.Instance.AllCanClick();
                if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0)
                {
                    if (SlotPanel.Instance.gameMode != GameMode.RotateMode || isCanrotate)
                    {
                        // Rotation runs here only if a press was accepted but isDargs was never
                        // set. That happens when OnDrag was entered without reaching its move
                        // branch.
                        if (isDowns && !isDargs)
                        {
                            for (int i = 1; i <= aTwo; i++)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    switch (aOne)
                                    {
                                        case 0:
                                            cell.transform.RotateAround(new Vector3(-1.99f, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                            scorePos = transform.position - new Vector3(-1.99f, -3.72f, 0);
                                            break;
                                        case 1:
                                            cell.transform.RotateAround(new Vector3(0, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                            scorePos = transform.position - new Vector3(0, -3.72f, 0);
                                            break;
                                        case 2:
                                            cell.transform.RotateAround(new Vector3(1.99f, -3.72f, 0), new Vector3(0, 0, -1), 90);
                                            scorePos = transform.position - new Vector3(1.99f, -3.72f, 0);
                                            break;

                                    }
                                    cell.transform.GetComponent<Item>().alocalPosition = (Vector2)cell.transform.localPosition;
                                    Quaternion quaternion = cell.transform.rotation;
                                    quaternion.z = 0;
                                    cell.transform.rotation = quaternion;
                                }
                            }
                            isDowns = false;
                            if (isCanrotate)
                            {
                                switch (0)
                                {
                                    case 0:
                                        if (GamePref.sInstance.HelpMode帮助模式2 == 0 || GamePref.sInstance.HelpMode帮助模式4 == 0 || GamePref.sInstance.GameMode游戏模式 == 9)
                                        {
                                            if (rotateshouzhi == 0)
                                            {
                                                Help.Instance.RotateShouzhi();
                                                rotateshouzhi++;
                                            }
                                        }


                                        break;

                                }
                            }
                        }
                        if (isDarg)
                        {
                            SendMessageUpwards("ReciveSendMessageUpwards");
                            // Same all-cells isCanPut test as the tap path. It relies on the
                            // receiver of ReciveSendMessageUpwards having refreshed the flags
                            // synchronously.
                            if (isCanPut)
                            {
                                for (int i = 1; i <= aTwo; i++)
                                {
                                    if (i != aThree)
                                    {
                                        string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                        if (GameObject.Find(cellName) != null)
                                        {
                                            GameObject cell = GameObject.Find(cellName);
                                            if (!cell.transform.GetComponent<Item>().isCanPut)
                                            {
                                                isCanPut = false;
                                                break;
                                            }

                                        }
                                    }
                                }
                                if (isCanPut)
                                {
                                    for (int i = 1; i <= aTwo; i++)
                                    {
                                        if (i != aThree)
                                        {
                                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                            if (GameObject.Find(cellName) != null)
                                            {
                                                GameObject cell = GameObject.Find(cellName);
                                                cell.transform.GetComponent<Item>().SetItem();
                                            }
                                        }
                                    }
                                    SetItem();
                                    if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
                                    {
                                        Help.Instance.helpaa++;
                                    }
                                    SendMessageUpwards("mIsCanSet2");
                                    {
                                        SetArray.Instance.GGbushu过关步数++;
                                        SetArray.Instance.mDes(new Vector3(transform.position.x - scorePos.x, transform.position.y - scorePos.y + 0.3f, -1), aTwo, ranColor);
                                        SendMessageUpwards("ReciveIndex", 1);
                                        for (int i = 0; i < aTwo; i++)
                                        {
                                            SetArray.Instance.score++;
                                            SetArray.Instance.m达到分数();
                                        }
                                        SendMessageUpwards("mIsLose", aOne);
                                        GamePool.SpawnAS放下物体声音();
                                    }
                                }
                                else
                                {
                                    pickItem.anchoredPosition = alocalPosition;
                                    pickItem.localScale = new Vector3(1, 1, 1);
                                    pickItem.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                                }
                            }
                            else
                            {
                                pickItem.anchoredPosition = alocalPosition;
                                pickItem.localScale = new Vector3(1, 1, 1);
                                pickItem.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                            }
                            if (gameObject != null)
                            {
                                for (int i = 1; i <= aTwo; i++)
                                {
                                    if (i != aThree)
                                    {
                                        string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                        if (GameObject.Find(cellName) != null)
                                        {
                                            GameObject cell = GameObject.Find(cellName);
                                            cell.transform.GetComponent<RectTransform>().anchoredPosition = cell.transform.GetComponent<Item>().alocalPosition;
                                            cell.transform.localScale = new Vector3(1, 1, 1);
                                            cell.transform.GetChild(0).transform.localScale = new Vector3(15, 15, 30);
                                        }
                                    }
                                }
                            }
                            isDarg = false;
                            isDargs = false;
                        }
                    }
                }
            }

        }
        dragY1 = transform.position.y * 100;
        is是否原地点击没有进行拖拽 = true;
    }

    /// <summary>
    /// Yields a single 0.1-second wait and then ends, changing no state.
    /// </summary>
    public IEnumerator timer()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Preview test. It maps the anchored position to a board cell on a 60-unit grid whose origin
    /// is (−266 − arrAx, 351 − arrAy). For example, with both offsets 0, position (−146, 231) gives
    /// distances 120 and 120, column 2 and row 2, so the slot is "slot22".
    /// </summary>
    public void m设置阴影()
    {
        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-266 - SlotPanel.Instance.arrAx));
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (351 - SlotPanel.Instance.arrAy));
        // Distances are taken as absolute values before dividing, so points on either side of the
        // origin give positive indices. The bounds check below limits which points count.
        int aXi = (int)Mathf.Round(Mathf.Abs(aXf / 60));
        int aYi = (int)Mathf.Round(Mathf.Abs(aYf / 60));
        if (aYi < 10 && aXi < 10 && SetBianJie设置边界())
        {
            // Any nonzero board value blocks the cell. The slot name is row × 10 + column.
            if (SetArray.Instance.dAarray[aYi, aXi] != 0 || SetArray.Instance.dAarray[aYi, aXi] == 12)
            {
                isCanSet = false;
            }
            else
            {
                isCanSet = true;
                setName = string.Format("slot{0}", (aYi * 10 + aXi));
            }
        }
        else
        {
            isCanSet = false;
        }
        if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
        {
            if (aOne != Help.Instance.helpaa)
            {
                isCanSet = false;
            }
        }
    }

    /// <summary>
    /// Moves this cell into the board slot under it. It resizes the cell to 52 and sets its local
    /// position to (0, 0, −15), records occupancy 1 and the colour in SetArray, adds DanXiao, and
    /// removes ItemPos and this Item. If no slot has the computed name, nothing changes.
    /// </summary>
    public void SetItem()
    {
        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-266 - SlotPanel.Instance.arrAx));
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (351 - SlotPanel.Instance.arrAy));
        int aXi = (int)Mathf.Round(Mathf.Abs(aXf / 60));
        int aYi = (int)Mathf.Round(Mathf.Abs(aYf / 60));
        // The index is not range-checked here. Callers rely on isCanPut having passed for every
        // cell first.
        GameObject slot = GameObject.Find(string.Format("slot{0}", aYi * 10 + aXi));
        if (slot != null)
        {

            // After the rename, sibling lookups by the "abc" digit names no longer find this
            // object.
            transform.name = "item";
            transform.SetParent(slot.transform);
            pickItem.sizeDelta = new Vector2(52, 52);
            pickItem.localPosition = new Vector3(0, 0, -15);
            pickItem.localScale = new Vector3(1, 1, 1);
            pickItem.transform.GetChild(0).transform.localScale = new Vector3(20, 20, 20);
            SetArray.Instance.dAarray[aYi, aXi] = 1;
            SetArray.Instance.CAarray[aYi, aXi] = ranColor;
            gameObject.AddComponent<DanXiao>();
            Destroy(transform.GetComponent<ItemPos>());
            Destroy(transform.GetComponent<Item>());
        }
    }

    /// <summary>
    /// In RotateMode, this must be called before this Item's press records offsets, drags or
    /// rotates.
    /// </summary>
    public void IsCanRotate123()
    {
        isCanrotate = true;
    }




    /// <summary>
    /// Drop test with the same grid mapping and occupancy rule as m设置阴影. It writes isCanPut
    /// instead. In HelpMode it also rejects any panel other than Help.helpaa.
    /// </summary>
    public void mIsCanPut()
    {

        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-266 - SlotPanel.Instance.arrAx));
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (351 - SlotPanel.Instance.arrAy));
        int aXi = (int)Mathf.Round(Mathf.Abs(aXf / 60));
        int aYi = (int)Mathf.Round(Mathf.Abs(aYf / 60));
        if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
        {

            if (aYi < 10 && aXi < 10 && SetBianJie设置边界())
            {

                if (SetArray.Instance.dAarray[aYi, aXi] != 0 || SetArray.Instance.dAarray[aYi, aXi] == 12)
                {

                    isCanPut = false;
                }
                else
                {
                    isCanPut = true;
                }
            }
            else
            {
                isCanPut = false;
            }
            if (aOne != Help.Instance.helpaa)
            {
                isCanPut = false;
            }
        }
        else
        {
            if (aYi < 10 && aXi < 10 && SetBianJie设置边界())
            {
                if (SetArray.Instance.dAarray[aYi, aXi] != 0 || SetArray.Instance.dAarray[aYi, aXi] == 12)
                {
                    isCanPut = false;
                }
                else
                {
                    isCanPut = true;
                }
            }
            else
            {
                isCanPut = false;
            }

        }

    }


    /// <summary>
    /// 边界设置
    /// </summary>
    /// <returns><c>true</c>, if the item lies within the board bounds, <c>false</c> otherwise.</returns>
    public bool SetBianJie设置边界()
    {
        // With both offsets 0, x must lie in −296..300 and y in −215..377. These limits sit half a
        // cell beyond the outer cell centres. For example, x −296 gives distance 30, and
        // Mathf.Round(0.5) returns the even value 0, so the column is 0.
        if (pickItem.anchoredPosition.x < -266f - 30f - SlotPanel.Instance.arrAx || pickItem.anchoredPosition.x > 300 - SlotPanel.Instance.arrAx || pickItem.anchoredPosition.y > 377 - SlotPanel.Instance.arrAy || pickItem.anchoredPosition.y < -215f - SlotPanel.Instance.arrAy)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Setting the global IsDrag flag to 1 blocks press, drag and release handling on every Item,
    /// since each checks it for 0. Turning off raycastTarget stops this image from receiving
    /// pointer events at all.
    /// </summary>
    public void NoDarg不允许拖拽()
    {
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
        isClickUp = false;
        isClick = false;
        canDrag = false;
        isCanUp = false;
        transform.GetComponent<Image>().raycastTarget = false;

        SendMessageUpwards("mIsCanSet2");

    }

    /// <summary>
    /// Reverses NoDarg不允许拖拽: restores raycasts on this image and the global drag flag.
    /// </summary>
    public void CanDarg允许拖拽()
    {



        transform.GetComponent<Image>().raycastTarget = true;


        canDrag = true;
        isCanUp = true;
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;

    }



    /// <summary>
    /// Only logs. The drag handling happens in OnDrag and OnEndDrag.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("BEGIN DRAG ");
     
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("END DRAG   外部   " + is拖拽过程中没有松开);
        // Proceeds only after OnPointerUp has cleared the static flag. It sets the drag-ended flag
        // first, because the release gate in OnUp拖拽抬起延时执行的事件 requires it.
        if (!is拖拽过程中没有松开) {

            RENLAVO.DDLog.Log("END DRAG   内部");
            GamePref.sInstance.is是否结束拖拽Game中 = true;
            OnUp拖拽抬起延时执行的事件();
        }
    }


    private bool isClick = true;

    private bool isCanUp = true;
}
