/*
 * Lets the player drag a multi-cell piece from one of three panels onto a grid of slot objects, or
 * tap it to rotate it; each cell carries an LItem, and the pressed cell moves its siblings.
 * Siblings are found by object name, three digits for panel, cell count and cell index, which
 * Start also parses. A press claims a shared lock in GamePref that the release handlers give back.
 * OnPointerUp separates a tap from a drag through a static flag shared by all instances. OnEndDrag
 * then runs the drop, which places every cell with SetItem only if each cell's isCanPut flag, set
 * by mIsCanPut, is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LItem : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler, IBeginDragHandler
{

    /// <summary>
    /// Start overwrites this with the RectTransform of the object named Canvas. Pointer positions
    /// are converted into this rectangle's local space, the same space the drag writes into
    /// anchoredPosition.
    /// </summary>
    public RectTransform canvas;//画布
    /// <summary>
    /// SetItem, mIsCanPut, m设置阴影 and PanDuan all read this cell's anchoredPosition to find the grid
    /// cell under it.
    /// </summary>
    RectTransform pickItem;//被选中的物体
    /// <summary>
    /// Set on press to anchoredPosition minus the pointer's local position, so the cell keeps its
    /// grab point instead of jumping to the pointer.
    /// </summary>
    Vector2 offset;//移动单位
    /// <summary>
    /// Home position to snap back to after a failed drop; the tap-rotation path rewrites it for
    /// every cell after rotating.
    /// </summary>
    public Vector2 alocalPosition;//保存位置
    string aName;//名字
    /// <summary>
    /// aOne, aTwo and aThree come from the object's name in Start: first, second and last
    /// character. For a cell named 132 they are 1, 3 and 2, so the piece has three cells named 131,
    /// 132 and 133.
    /// </summary>
    public int aOne;//左右
    public int aTwo;//个数
    public int aThree;//第几个
    /// <summary>
    /// Indexed by cell number minus one; the entry for this cell itself is never filled. It is
    /// refreshed on each accepted press, because rotation changes the relative layout.
    /// </summary>
    Vector2[] aOffsets;//除它自身外的其他方块与它自身偏移量
    Vector2 offsetPos = new Vector2(0, 15);//偏移量（没有拖拽时减去offsetPos2）
    /// <summary>
    /// aX1, aX2 and aX3 are reference points for panels 0, 1 and 2; Start subtracts the matching
    /// one from the home position to get offsetDrag.
    /// </summary>
    Vector2 aX1 = new Vector2(-199, -372);// 左水平  center.cerenPos
    Vector2 aX2 = new Vector2(0, -372);// 中水平   center
    Vector2 aX3 = new Vector2(199, -372);// 右水平 
    Vector2 offsetPos2 = new Vector2(0, -2);
    Vector2 offsetDrag;//探起的偏移量
    /// <summary>
    /// Start sets it to (0, 200) for panels 0 to 2, which lifts the dragged piece 200 units above
    /// the pointer; for any other aOne it stays zero.
    /// </summary>
    Vector2 offsetPos1;//真正的偏移量
    /// <summary>
    /// isDarg selects the drop path on release, and isDargs blocks tap-rotation. Any OnDrag call
    /// that passes its guards sets both, even inside the 60-unit dead zone. The drop path clears
    /// them.
    /// </summary>
    bool isDarg;
    bool isSet;
    /// <summary>
    /// Set by mIsCanPut. On drop it is also forced false when any sibling cell's flag is false.
    /// </summary>
    public bool isCanPut;
    bool isCanPutIs;

    float slotPosX;//存储坐标
    float slotPosY;
    public int[,] array = new int[10, 10];

    Transform itemPanel1;//三个Item的层
    Transform itemPanel2;
    Transform itemPanel3;

    /// <summary>
    /// Set by m设置阴影 together with setName, the slot name this cell would land in. OnDrag collects
    /// every cell's setName into nameArray for mIsCanSet1.
    /// </summary>
    public bool isSetShadow;
    public string setName;
    public string[] nameArray;
    bool isDargs;
    bool isDowns;
    public bool isCanClick能否点击 = true;//区分左右
    Vector2 pos;

    public int ranColor;
    Vector2 chushipos;
    Vector3 scorePos;
    Vector2 centerPos;

    GameObject bg;

    /// <summary>
    /// dragY1 and dragX1 hold the world position times 100. OnDrag's 60-unit dead zone compares the
    /// canvas-local pointer position against them.
    /// </summary>
    float dragY1;
    float dragX1;
    /// <summary>
    /// Latched true once the pointer leaves the dead zone, so the zone applies only at the start of
    /// a drag; both release handlers clear it.
    /// </summary>
    bool dragMoved;

    /// <summary>
    /// Per instance: stays true until OnDrag runs, which lets OnPointerUp tell a tap from a drag.
    /// It is set back to true at the end of each release handler.
    /// </summary>
    bool is是否原地点击没有进行拖拽 = true;
    /// <summary>
    /// Static, so every LItem shares it. OnDrag sets it, OnPointerUp clears it, and OnEndDrag reads
    /// it to decide whether the drop runs. While it is set, a pointer-up on any cell skips the tap
    /// path.
    /// </summary>
    static bool is拖拽过程中没有松开 = false;

    /// <summary>
    /// Puts the shared static flag, this instance's tap flag and the GamePref press lock into the
    /// idle state: clicks allowed, drag ended, no object name stored, and _第二次点击抬起 true. Start
    /// calls it, so creating any LItem also frees a lock another cell may hold.
    /// </summary>
    void PanDuan判断第二次按下的变量初始化()
    {
        is拖拽过程中没有松开 = false;
        is是否原地点击没有进行拖拽 = true;
        GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
        GamePref.sInstance.is是否结束拖拽Game中 = true;
        GamePref.sInstance.str点击的是哪个物体Game中 = string.Empty;
        _第二次点击抬起 = true;
    }

    /// <summary>
    /// False after a press was refused because another object held the lock. OnDrag ignores events
    /// while it is false, and OnPointerUp sets it back to true.
    /// </summary>
    bool _第二次点击抬起 = true;

    /// <summary>
    /// Reads the piece layout from the name. A name shorter than two characters, or with non-digit
    /// characters in the parsed positions, makes Substring or int.Parse throw here.
    /// </summary>
    private void Start()
    {
        //**************************赋值********************
        pickItem = GetComponent<RectTransform>();
        canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();

        alocalPosition = this.transform.localPosition;
        chushipos = this.transform.position;
        aName = this.transform.name;
        // Parsed before aTwo and aOne. nameArray and aOffsets then get one entry per cell of the
        // piece.
        aThree = int.Parse(aName.Substring(aName.Length - 1));
        aTwo = int.Parse(aName.Substring(1, 1));
        aOne = int.Parse(aName.Substring(0, 1));
        nameArray = new string[aTwo];
        aOffsets = new Vector2[aTwo];
        //********************************************
        //计算中心点
        if (aOne == 0)
        {
            // scorePos is the world offset from the panel's rotation pivot, the same pivot the
            // tap-rotation turns around. An aOne outside 0 to 2 leaves centerPos, offsetDrag and
            // scorePos at zero.
            centerPos = (Vector2)GameObject.Find("ItemPanel1").transform.localPosition;
            offsetDrag = alocalPosition - aX1;
            scorePos = this.transform.position - new Vector3(-1.99f, -3.72f, 0f);
        }
        else if (aOne == 1)
        {
            centerPos = (Vector2)GameObject.Find("ItemPanel2").transform.localPosition;
            offsetDrag = alocalPosition - aX2;
            scorePos = this.transform.position - new Vector3(0f, -3.72f, 0f);
        }
        else if (aOne == 2)
        {
            centerPos = (Vector2)GameObject.Find("ItemPanel3").transform.localPosition;
            offsetDrag = alocalPosition - aX3;
            scorePos = this.transform.position - new Vector3(1.99f, -3.72f, 0f);
        }
        //*************************************
        //刷新提示
        if (alocalPosition.y > -50)
        {
            // Only cells whose home y is above -50 send ChongXin, with their own name, to the
            // parent.
            SendMessageUpwards("ChongXin", aName);
        }
        //偏移量调整
        if (aOne == 0)
            offsetPos1 = new Vector2(0, 200);
        else if (aOne == 1)
            offsetPos1 = new Vector2(0, 200);
        else if (aOne == 2)
            offsetPos1 = new Vector2(0, 200);
        //**************
        bg = this.transform.parent.gameObject;

        dragY1 = this.transform.position.y * 100;
        dragX1 = this.transform.position.x * 100;

        // Called last, so the press lock is free as soon as the piece exists.
        PanDuan判断第二次按下的变量初始化();
    }

    private void Update()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("右边按下");

        // Proceeds only when no press owns the lock: clicks allowed, last drag ended and no object
        // name stored. A second finger on any cell during a drag lands in the else branch.
        if (GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 &&
            GamePref.sInstance.is是否结束拖拽Game中 &&
            GamePref.sInstance.str点击的是哪个物体Game中 == string.Empty)
        {
            _第二次点击抬起 = true;

            // The lock is claimed before the ad check. The release handlers therefore still see
            // this object as owner and free the lock, even when the rest of the press is skipped.
            GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = false;
            GamePref.sInstance.str点击的是哪个物体Game中 = this.gameObject.name;
            GamePref.sInstance.is是否结束拖拽Game中 = false;
            RENLAVO.DDLog.Log("右边模式 按下....." + "JMR" + this.gameObject.name);

            if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)
            {
                return;
            }

            // DontDestroy.Instance.IsCan能否同时点击物体 is given the panel number; the same check guards
            // OnDrag.
            if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0 && DontDestroy.Instance.IsCan能否同时点击物体(aOne))
            {
                //点击声音
                GamePool.SpawnAS点击物体声音();

                //弹出事件
                if (LSetArray.Instance.isClick && GamePref.sInstance.GameOverLookAd游戏结束看广告 == 0)
                {
                    // Pressing a piece while LSetArray's isClick is set closes that state: the
                    // mask is hidden, TimePause is zeroed and LSlotPanel's DaoJu棋盘下降 is called.
                    LSetArray.Instance.isClick = false;
                    LSetArray.Instance.DaoJuMask.gameObject.SetActive(false);
                    GamePref.sInstance.TimePause = 0;
                    LSlotPanel.Instance.DaoJu棋盘下降();
                }

                // isDowns marks a press that can turn into a tap-rotation on release.
                isDowns = true;
                Vector2 pos = eventData.position;
                Vector2 localPos = new Vector2();
                // Converts the screen point into the canvas rectangle using the camera that
                // entered the event. On a miss, offset keeps its previous value.
                bool ishit = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, pos, eventData.enterEventCamera, out localPos);
                if (ishit)
                {
                    offset = pickItem.anchoredPosition - localPos;
                }
                //偏移方块与移动方块二者偏移量
                //转动形状时不启用
                if (LSlotPanel.Instance.gameMode != LGameMode.RotateMode)
                {
                    // Siblings are looked up by rebuilding their names, for example 131 and 133
                    // for cell 132. Cells already placed by SetItem are renamed item and no longer
                    // match, so they are skipped.
                    for (int i = 1; i <= aTwo; i++)
                    {
                        if (i != aThree)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                // The sibling's offset from this cell in anchored coordinates;
                                // OnDrag scales it to lay the siblings out around this cell.
                                aOffsets[i - 1] = cell.transform.GetComponent<RectTransform>().anchoredPosition - this.transform.GetComponent<RectTransform>().anchoredPosition;
                            }
                        }

                    }
                    RENLAVO.DDLog.Log("是否是点击旋转形状的地方");
                }
            }
        }
        else
        {
            _第二次点击抬起 = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Does nothing while the press was refused. Otherwise it first marks the gesture as a drag
        // in both flags, even if the ad check or the guards below then stop it.
        if (_第二次点击抬起)
        {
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
                Vector2 localPos = new Vector2();
                Vector2 pos = eventData.position;
                bool ishit = RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas, pos, eventData.enterEventCamera, out localPos);
                // Dead zone: until dragMoved latches, movement of less than 60 units on both axes
                // from dragX1/dragY1 leaves the piece where it is.
                if (Mathf.Abs(localPos.y - dragY1) < 60f && Mathf.Abs(localPos.x - dragX1) < 60f && !dragMoved)
                {
                    return;
                }

                dragMoved = true;
                // This cell and each sibling get the larger child scale (23, 46, 23) while
                // dragged; the release paths restore smaller values.
                this.transform.localScale = new Vector3(1, 1, 1);
                this.transform.GetChild(0).transform.localScale = new Vector3(23, 46, 23);
                //偏移方块与移动方块二者偏移量
                //转动形状时不启用
                if (LSlotPanel.Instance.gameMode != LGameMode.RotateMode && ishit)
                {
                    // If the pointer has not moved since the press, this equals home plus
                    // offsetDrag plus offsetPos1. For a home of (-150, -372) on panel 0 that gives
                    // (-150, -372) + (49, 0) + (0, 200) = (-101, -172).
                    pickItem.anchoredPosition = localPos + offset + offsetDrag + offsetPos1;
                    for (int i = 1; i <= aTwo; i++)
                    {
                        if (i != aThree)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                // Each sibling is placed at its press-time offset stretched by 1.1
                                // in x and 1.1085 in y. An offset of (50, 40) becomes (55, 44.34)
                                // from this cell.
                                cell.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(aOffsets[i - 1].x * 1.1f + this.transform.GetComponent<RectTransform>().anchoredPosition.x,
                                aOffsets[i - 1].y * 1.1085f + this.transform.GetComponent<RectTransform>().anchoredPosition.y);
                                cell.transform.localScale = new Vector3(1, 1, 1);
                                cell.transform.GetChild(0).transform.localScale = new Vector3(23, 46, 23);
                            }
                        }
                    }
                }

                // mIsCanSet goes to this object and its ancestors. The isSetShadow read next is
                // this cell's field as it stands after that call.
                SendMessageUpwards("mIsCanSet");
                if (isSetShadow)
                {
                    for (int i = 1; i <= aTwo; i++)
                    {
                        if (i != aThree)
                        {
                            string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                            if (GameObject.Find(cellName) != null)
                            {
                                GameObject cell = GameObject.Find(cellName);
                                // Any sibling without a shadow slot clears this cell's flag, so
                                // one blocked cell hides the preview for the whole piece. The
                                // cleared value remains until m设置阴影 sets it again.
                                if (!cell.transform.GetComponent<LItem>().isSetShadow)
                                {
                                    isSetShadow = false;
                                }
                            }
                        }

                    }
                    if (isSetShadow)
                    {
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    // nameArray holds one target slot name per cell, in cell
                                    // order, with this cell's own setName at index aThree - 1.
                                    nameArray[i - 1] = cell.transform.GetComponent<LItem>().setName;
                                }
                            }
                            else
                            {
                                nameArray[i - 1] = setName;
                            }
                        }
                        // mIsCanSet1 receives every target slot when all cells have one; otherwise
                        // mIsCanSet2 is sent.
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
        RENLAVO.DDLog.Log("upup    " + is是否原地点击没有进行拖拽);

        // A tap is a press with no OnDrag call on this cell and no drag in progress on any cell,
        // since the flag checked next is shared by all instances.
        if (is是否原地点击没有进行拖拽)//原地点击进行消除
        {
            if (!is拖拽过程中没有松开)//原地点击进行消除
            {
                RENLAVO.DDLog.Log("进原地");
                OnUp原地点击抬起延时执行的事件();
            }
        }
        else
        {
            RENLAVO.DDLog.Log("进拖拽");
            // For an accepted drag this clears the shared flag, so OnEndDrag, which Unity's input
            // modules send after pointer-up, runs the drop. After a refused press it only re-arms
            // _第二次点击抬起 and leaves the flag set for the drag that owns it.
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

    public void OnEndDrag(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("END DRAG   外部   " + is拖拽过程中没有松开);
        // Runs the drop only when OnPointerUp has already cleared the shared flag. A refused press
        // that ends its drag leaves the flag set, so nothing happens.
        if (!is拖拽过程中没有松开)//原地点击进行消除
        {
            RENLAVO.DDLog.Log("END DRAG   内部");

            // Marks the drag ended before calling the drop handler, whose guard requires that
            // flag.
            GamePref.sInstance.is是否结束拖拽Game中 = true;
            OnUp拖拽抬起延时执行的事件();
        }
    }

    /// <summary>
    /// Tap release: frees the press lock and calls AllCanClick before any other check. Then,
    /// outside rotate mode, it rotates the piece if the press never became a drag.
    /// </summary>
    private void OnUp原地点击抬起延时执行的事件()
    {
        RENLAVO.DDLog.Log("原地抬起");
        GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
        GamePref.sInstance.str点击的是哪个物体Game中 = string.Empty;
        GamePref.sInstance.is是否结束拖拽Game中 = true;
        dragMoved = false;
        DontDestroy.Instance.AllCanClick();
        if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)//拖拽过程中看广告，不抬起进行放置
        {
            return;
        }
        if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0)
        {
            //道具显示取消
            if (LSetArray.Instance.isClick)
            {
                LSetArray.Instance.isClick = false;
                LSetArray.Instance.DaoJuMask.gameObject.SetActive(false);
            }

            //转动形状时不启用
            if (LSlotPanel.Instance.gameMode != LGameMode.RotateMode)
            {
                //旋转方块
                if (isDowns && !isDargs)
                {
                    // This loop also covers this cell, since aThree is not skipped. Every cell
                    // turns 60 degrees about the -z axis around its panel's pivot, and its
                    // alocalPosition is updated, so a later failed drop returns to the rotated
                    // layout. scorePos ends up holding this cell's rotated offset from the pivot.
                    for (int i = 1; i <= aTwo; i++)
                    {
                        string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                        if (GameObject.Find(cellName) != null)
                        {
                            GameObject cell = GameObject.Find(cellName);
                            switch (aOne)
                            {
                                case 0:
                                    cell.transform.RotateAround(new Vector3(-1.99f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                    scorePos = this.transform.position - new Vector3(-1.99f, -3.72f, 0f);
                                    break;
                                case 1:
                                    cell.transform.RotateAround(new Vector3(0f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                    scorePos = this.transform.position - new Vector3(0f, -3.72f, 0f);
                                    break;
                                case 2:
                                    cell.transform.RotateAround(new Vector3(1.99f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                    scorePos = this.transform.position - new Vector3(1.99f, -3.72f, 0f);
                                    break;
                            }
                            cell.transform.GetComponent<LItem>().alocalPosition = cell.transform.localPosition;
                        }
                    }
                    isDowns = false;
                }
                //拖拽
                if (isDarg)
                {
                    //进行刷新提示
                    SendMessageUpwards("ReciveSendMessageUpwards");
                    // Same drop logic as OnUp拖拽抬起延时执行的事件; here it runs only if isDarg is still set
                    // when the tap handler is reached.
                    if (isCanPut)//完全放置判断
                    {
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    if (!cell.transform.GetComponent<LItem>().isCanPut)
                                    {
                                        isCanPut = false;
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
                                        cell.transform.GetComponent<LItem>().SetItem();
                                    }
                                }
                            }
                            SetItem();
                            //*****************生成音符**************
                            SendMessageUpwards("mIsCanSet2");
                            LSetArray.Instance.GGbushu过关步数++;
                            LSetArray.Instance.mDes(new Vector3(this.transform.position.x - scorePos.x,
                            this.transform.position.y - scorePos.y + 0.3f, -1f), aTwo, ranColor);
                            SendMessageUpwards("ReciveIndex", 1);
                            for (int i = 0; i < aTwo; i++)
                            {
                                LSetArray.Instance.score++;
                                LSetArray.Instance.m达到分数();
                            }

                            SendMessageUpwards("mIsLose", aOne);

                            //放下物体声音
                            GamePool.SpawnAS放下物体声音();
                        }
                        else
                        {
                            pickItem.anchoredPosition = alocalPosition;
                            pickItem.transform.localScale = new Vector3(1, 1, 1);
                            pickItem.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 38.34f, 19.17f);
                        }
                    }
                    else
                    {
                        pickItem.anchoredPosition = alocalPosition;
                        pickItem.transform.localScale = new Vector3(1, 1, 1);
                        pickItem.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 38.34f, 19.17f);
                    }
                    //不允许自动摆放内容时，将方块返回原状态
                    if (this.gameObject != null)
                    {
                        for (int i = 1; i <= aTwo; i++)
                        {
                            if (i != aThree)
                            {
                                string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                if (GameObject.Find(cellName) != null)
                                {
                                    GameObject cell = GameObject.Find(cellName);
                                    cell.transform.GetComponent<RectTransform>().anchoredPosition = cell.transform.GetComponent<LItem>().alocalPosition;
                                    cell.transform.localScale = new Vector3(1, 1, 1);
                                    cell.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 23.9625f, 19.17f);
                                }
                            }
                        }
                    }
                    isDarg = false;
                    isDargs = false;
                }
            }
        }
        // Takes the dead-zone reference y from the cell's current position, which changes after a
        // rotation, and re-arms the tap flag for the next press.
        dragY1 = this.transform.position.y * 100;
        is是否原地点击没有进行拖拽 = true;
    }

    /// <summary>
    /// Drop release, run from OnEndDrag. It acts only if this object owns the press lock and the
    /// drag is marked ended, and then frees the lock. On a real drag isDowns and isDargs are both
    /// set, so the rotation branch is skipped and the drop branch runs.
    /// </summary>
    private void OnUp拖拽抬起延时执行的事件()
    {
        RENLAVO.DDLog.Log("右边抬起");
        if (GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 == false &&
            this.gameObject.name == GamePref.sInstance.str点击的是哪个物体Game中 &&
            GamePref.sInstance.is是否结束拖拽Game中 == true)
        {
            GamePref.sInstance.isCanClick避免拖拽过程中再次点击出错Game中 = true;
            GamePref.sInstance.str点击的是哪个物体Game中 = string.Empty;

            RENLAVO.DDLog.Log("右边模式 抬起....................................." + "JMR" + this.gameObject.name);

            dragMoved = false;
            //判断点击生效 单列点击
            DontDestroy.Instance.AllCanClick();
            if (GamePref.sInstance.GameOverLookAd游戏结束看广告 == 1)//拖拽过程中看广告，不抬起进行放置
            {
                return;
            }
            if (GamePref.sInstance.IsDrag是否可以拖拽物体 == 0)
            {



                //道具显示取消
                if (LSetArray.Instance.isClick)
                {
                    LSetArray.Instance.isClick = false;
                    LSetArray.Instance.DaoJuMask.gameObject.SetActive(false);
                }

                //转动形状时不启用
                if (LSlotPanel.Instance.gameMode != LGameMode.RotateMode)
                {
                    //旋转方块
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
                                        cell.transform.RotateAround(new Vector3(-1.99f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                        scorePos = this.transform.position - new Vector3(-1.99f, -3.72f, 0f);
                                        break;
                                    case 1:
                                        cell.transform.RotateAround(new Vector3(0f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                        scorePos = this.transform.position - new Vector3(0f, -3.72f, 0f);
                                        break;
                                    case 2:
                                        cell.transform.RotateAround(new Vector3(1.99f, -3.72f, 0f), new Vector3(0f, 0f, -1f), 60f);
                                        scorePos = this.transform.position - new Vector3(1.99f, -3.72f, 0f);
                                        break;
                                }
                                cell.transform.GetComponent<LItem>().alocalPosition = cell.transform.localPosition;
                            }
                        }
                        isDowns = false;
                    }
                    //拖拽
                    if (isDarg)
                    {
                        //进行刷新提示
                        SendMessageUpwards("ReciveSendMessageUpwards");
                        // The piece is placed only if this cell and every sibling still found have
                        // isCanPut. Any false flag clears this cell's flag, and the whole piece
                        // snaps back.
                        if (isCanPut)//完全放置判断
                        {
                            for (int i = 1; i <= aTwo; i++)
                            {
                                if (i != aThree)
                                {
                                    string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                    if (GameObject.Find(cellName) != null)
                                    {
                                        GameObject cell = GameObject.Find(cellName);
                                        if (!cell.transform.GetComponent<LItem>().isCanPut)
                                        {
                                            isCanPut = false;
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
                                            // Siblings are placed before this cell. SetItem
                                            // renames each placed cell to item, so later name
                                            // lookups no longer find it.
                                            cell.transform.GetComponent<LItem>().SetItem();
                                        }
                                    }
                                }
                                // SetItem destroys this component, but Unity defers Destroy to the
                                // end of the frame, so the rest of this method still runs.
                                SetItem();
                                //*****************生成音符**************
                                SendMessageUpwards("mIsCanSet2");
                                LSetArray.Instance.GGbushu过关步数++;
                                // The position is this cell's world position after SetItem moved
                                // it into its slot, minus scorePos, plus 0.3 in y, at z -1.
                                LSetArray.Instance.mDes(new Vector3(this.transform.position.x - scorePos.x,
                                this.transform.position.y - scorePos.y + 0.3f, -1f), aTwo, ranColor);
                                SendMessageUpwards("ReciveIndex", 1);
                                // Score rises by one per cell, and m达到分数 is called after each
                                // increment, so a three-cell piece triggers three checks.
                                for (int i = 0; i < aTwo; i++)
                                {
                                    LSetArray.Instance.score++;
                                    LSetArray.Instance.m达到分数();
                                }

                                // mIsLose receives the panel number of the piece just placed.
                                SendMessageUpwards("mIsLose", aOne);

                                //放下物体声音
                                GamePool.SpawnAS放下物体声音();
                            }
                            else
                            {
                                // Failed drop: this cell returns to its home position with the
                                // resting child scale (19.17, 38.34, 19.17).
                                pickItem.anchoredPosition = alocalPosition;
                                pickItem.transform.localScale = new Vector3(1, 1, 1);
                                pickItem.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 38.34f, 19.17f);
                            }
                        }
                        else
                        {
                            pickItem.anchoredPosition = alocalPosition;
                            pickItem.transform.localScale = new Vector3(1, 1, 1);
                            pickItem.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 38.34f, 19.17f);
                        }
                        //不允许自动摆放内容时，将方块返回原状态
                        if (this.gameObject != null)
                        {
                            // Siblings return to their own alocalPosition with child scale (19.17,
                            // 23.9625, 19.17). After a successful drop SetItem has renamed them,
                            // so this loop no longer finds them.
                            for (int i = 1; i <= aTwo; i++)
                            {
                                if (i != aThree)
                                {
                                    string cellName = string.Format("{0}{1}{2}", aOne, aTwo, i);
                                    if (GameObject.Find(cellName) != null)
                                    {
                                        GameObject cell = GameObject.Find(cellName);
                                        cell.transform.GetComponent<RectTransform>().anchoredPosition = cell.transform.GetComponent<LItem>().alocalPosition;
                                        cell.transform.localScale = new Vector3(1, 1, 1);
                                        cell.transform.GetChild(0).transform.localScale = new Vector3(19.17f, 23.9625f, 19.17f);
                                    }
                                }
                            }
                        }
                        isDarg = false;
                        isDargs = false;
                    }
                }
            }
            dragY1 = this.transform.position.y * 100;
            is是否原地点击没有进行拖拽 = true;
        }
    }

    /// <summary>
    /// Coroutine that sends mIsLose with the panel number 0.1 seconds after it starts; it does
    /// nothing unless run through StartCoroutine.
    /// </summary>
    public IEnumerator timer()
    {
        yield return new WaitForSeconds(0.1f);
        SendMessageUpwards("mIsLose", aOne);
    }

    /// <summary>
    /// Moves this cell into the grid slot under it and writes the grid arrays. Row = round(|y -
    /// (350 - arrAy)| / 48) and column = round(|x - (-330 - arrAx)| / 27.5). With arrAx and arrAy
    /// at 0, a cell at (-220, 206) gives |206 - 350| / 48 = 3 and |-220 + 330| / 27.5 = 4: row 3,
    /// column 4, slot79. Mathf.Round sends exact halves to the even integer.
    /// </summary>
    public void SetItem()
    {
        Destroy(transform.GetComponent<ItemPos>());
        //再看哪个slot里（判断y）
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (350f - LSlotPanel.Instance.arrAy));
        int currentY = (int)Mathf.Round(Mathf.Abs(aYf / 48f));
        //看哪个slot里（判断x）
        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-330 - LSlotPanel.Instance.arrAx));
        float exactX = aXf / 27.5f;
        int currentX = (int)Mathf.Round(Mathf.Abs(aXf / 27.5f));
        // A cell holding 12 shifts the column by one toward the side of the exact position: 4.3
        // rounds to 4 and moves to 5, while 3.7 rounds to 4 and moves to 3.
        if (LSetArray.Instance.dAarray[currentY, currentX] == 12)
        {
            if (exactX - currentX >= 0)
            {
                currentX += 1;
            }
            else
            {
                currentX -= 1;
            }
        }
        // Slots are named slot plus row * 25 + column, so each row has 25 columns. If no slot has
        // that name, nothing changes except the ItemPos removal above.
        GameObject slot = GameObject.Find(string.Format("slot{0}", currentY * 25 + currentX));
        if (slot != null)
        {
            // Renaming to item takes the cell out of every name-based sibling lookup in this
            // class.
            this.transform.name = "item";
            this.transform.SetParent(slot.transform);
            pickItem.sizeDelta = new Vector2(52, 52);
            pickItem.localPosition = new Vector3(0, 0, -23);
            pickItem.transform.localScale = Vector3.one;
            pickItem.transform.GetChild(0).transform.localScale = new Vector3(23, 46, 23);
            // Marks the grid cell as filled (1) and stores the colour index in CAarray, then adds
            // the LDaoJu and LUnBlockDaoJu components.
            LSetArray.Instance.dAarray[currentY, currentX] = 1;
            LSetArray.Instance.CAarray[currentY, currentX] = ranColor;
            this.gameObject.AddComponent<LDaoJu>();
            this.gameObject.AddComponent<LUnBlockDaoJu>();
            //强行销毁
            Destroy(transform.GetComponent<ItemPos>());
            // Removing this LItem stops the placed cell from answering pointer events once Unity
            // performs the deferred destroy.
            Destroy(transform.GetComponent<LItem>());
        }

    }
    /// <summary>
    /// Finds the landing slot the same way SetItem does but only validates it. isSetShadow becomes
    /// true, and setName gets the slot name, when the cell is inside PanDuan's bounds, row &lt; 13,
    /// column &lt; 25 and the target cell is free (0). Nothing is written to the grid.
    /// </summary>
    public void m设置阴影()
    {
        //再看哪个slot里（判断y）
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (350f - LSlotPanel.Instance.arrAy));
        int currentY = (int)Mathf.Round(Mathf.Abs(aYf / 48f));
        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-330 - LSlotPanel.Instance.arrAx));
        float exactX = aXf / 27.5f;
        int currentX = (int)Mathf.Round(Mathf.Abs(aXf / 27.5f));
        // The Abs calls keep the indices from going negative, so only the upper bounds are checked
        // here.
        if (currentY < 13 && currentX < 25 && PanDuan() == true)
        {
            if (LSetArray.Instance.dAarray[currentY, currentX] == 0 || LSetArray.Instance.dAarray[currentY, currentX] == 12)
            {
                // Left of column 0's centre the column is forced to 0. For example, x = -350 gives
                // 20 / 27.5 ≈ 0.73, which rounds to 1, yet the cell counts as column 0.
                if ((pickItem.anchoredPosition.x - (-330 - LSlotPanel.Instance.arrAx)) < 0)
                {
                    currentX = 0;
                    if (LSetArray.Instance.dAarray[currentY, currentX] != 0)
                    {
                        //如果摆此位置会残缺则不行
                        isSetShadow = false;
                    }
                    else
                    {
                        isSetShadow = true;
                        setName = string.Format("slot{0}", currentY * 25 + currentX);
                    }
                }
                else
                {
                    // A 12 shifts the column as in SetItem, and the shifted column must stay
                    // within 0 to 24 and be free.
                    if (LSetArray.Instance.dAarray[currentY, currentX] == 12)
                    {
                        if (exactX - currentX >= 0)
                        {
                            currentX += 1;
                        }
                        else
                        {
                            currentX -= 1;
                        }
                        if (currentX >= 0 && currentX < 25)
                        {
                            if (LSetArray.Instance.dAarray[currentY, currentX] != 0)
                            {
                                //如果摆此位置会残缺则不行
                                isSetShadow = false;
                            }
                            else
                            {
                                isSetShadow = true;
                                setName = string.Format("slot{0}", currentY * 25 + currentX);
                            }
                        }
                        else
                        {
                            isSetShadow = false;
                        }

                    }
                    else
                    {
                        // A free cell (0) is accepted as it is.
                        isSetShadow = true;
                        setName = string.Format("slot{0}", currentY * 25 + currentX);
                    }
                }
            }
            else
            {
                isSetShadow = false;
            }
        }
        else
        {
            isSetShadow = false;
        }
    }
    /// <summary>
    /// Same slot test as m设置阴影, but the result goes to isCanPut and no slot name is kept. An x
    /// exactly on column 0's centre takes the clamp branch here (&lt;= 0) and not there (&lt; 0),
    /// which gives column 0 either way.
    /// </summary>
    public void mIsCanPut()
    {
        float aYf = Mathf.Abs(pickItem.anchoredPosition.y - (350f - LSlotPanel.Instance.arrAy));
        int currentY = (int)Mathf.Round(Mathf.Abs(aYf / 48f));
        float aXf = Mathf.Abs(pickItem.anchoredPosition.x - (-330 - LSlotPanel.Instance.arrAx));
        float exactX = aXf / 27.5f;
        int currentX = (int)Mathf.Round(Mathf.Abs(aXf / 27.5f));
        if (currentY < 13 && currentX < 25 && PanDuan() == true)
        {
            if (LSetArray.Instance.dAarray[currentY, currentX] == 0 || LSetArray.Instance.dAarray[currentY, currentX] == 12)
            {
                if ((pickItem.anchoredPosition.x - (-330 - LSlotPanel.Instance.arrAx)) <= 0)
                {
                    currentX = 0;
                    if (LSetArray.Instance.dAarray[currentY, currentX] != 0)
                    {
                        //如果摆此位置会残缺则不行
                        isCanPut = false;
                    }
                    else
                    {
                        isCanPut = true;
                    }
                }
                else
                {
                    if (LSetArray.Instance.dAarray[currentY, currentX] == 12)
                    {
                        if (exactX - currentX >= 0)
                        {
                            currentX += 1;
                        }
                        else
                        {
                            currentX -= 1;
                        }
                        if (currentX >= 0 && currentX < 25)
                        {
                            if (LSetArray.Instance.dAarray[currentY, currentX] != 0)
                            {
                                //如果摆此位置会残缺则不行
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
                    else
                    {
                        isCanPut = true;
                    }
                }
            }
            else
            {
                isCanPut = false;
            }
        }
        else
        {
            isCanPut = false;
        }
    }
    //判断是否超出棋盘范围
    public bool PanDuan()
    {
        // The bounds reach one column width (27.5) beyond the outer column centres at -330 and
        // 330, and half a row (24) beyond the row centres at 350 and -226 (row 12). All four are
        // shifted by LSlotPanel's arrAx and arrAy.
        if (pickItem.anchoredPosition.x < -357.5f - LSlotPanel.Instance.arrAx ||
            pickItem.anchoredPosition.x > 357.5f - LSlotPanel.Instance.arrAx ||
            pickItem.anchoredPosition.y > 374f - LSlotPanel.Instance.arrAy ||
            pickItem.anchoredPosition.y < -250f - LSlotPanel.Instance.arrAy)
            return false;
        else
            return true;
    }

    bool isCanUp = true;//在比赛中间是否能拖动
    /// <summary>
    /// Checked in OnDrag together with the global drag flag; NoDarg不允许拖拽 and CanDarg允许拖拽 toggle it.
    /// </summary>
    bool canDrag = true;//能否拖拽
    /// <summary>
    /// Blocks dragging for every piece through the global IsDrag flag, stops this cell's Image from
    /// receiving raycasts, and sends mIsCanSet2.
    /// </summary>
    public void NoDarg不允许拖拽()
    {
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
        transform.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
        SendMessageUpwards("mIsCanSet2");
        canDrag = false;
        isCanUp = false;
    }
    /// <summary>
    /// Undoes NoDarg不允许拖拽: the global flag goes back to 0 and raycasts are re-enabled. No message
    /// is sent.
    /// </summary>
    public void CanDarg允许拖拽()
    {
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
        transform.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
        canDrag = true;
        isCanUp = true;
    }

    /// <summary>
    /// Only logs; OnDrag does the drag work.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        RENLAVO.DDLog.Log("BEGIN DRAG ");
    }
}
