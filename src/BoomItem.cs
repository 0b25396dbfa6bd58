/*
 * Runs one countdown bomb on the game board. Start reads the child objects and the slot number,
 * then works out the slot's row and column for both board shapes. Each call to Boom counts the
 * bomb down by one and shows the new number. From 4 down, the timer coroutine pulses three rings
 * in a loop. At 0, Boom sets isBigMore, and the coroutine's next pass clears the board cell, plays
 * the sound, shakes the camera and moves to the next scene. The board shape, the help-mode flags
 * and the explosion and drag flags are shared through GamePref.sInstance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
public class BoomItem : MonoBehaviour
{
    /// <summary>
    /// Countdown value shown on the text child; the rings start pulsing at 4 or below and the bomb
    /// explodes at 0.
    /// </summary>
    public int index = 10;
    private Text aText;
    private GameObject guanquan;
    private GameObject guanquan1, guanquan2;
    private Image g1, g2, g3;
    private string pName = string.Empty;
    private bool isBig = true;
    private bool isBigMore;
    /// <summary>
    /// While true, the pulse branch of timer skips the ring animation, but the loop keeps waiting
    /// 0.1 seconds per pass; levelguangquan holds it true for 5 seconds.
    /// </summary>
    public bool isYC = false;
    int slotIndex;
    /// <summary>
    /// Grid coordinates derived from slotIndex in Start; rect* index the 10-wide rectangle board,
    /// hex* the 25-wide board.
    /// </summary>
    int rectX, rectY, hexX, hexY;

    /// <summary>
    /// 判断是否显示红包炸弹出现倒数时的显示光圈
    /// </summary>
    bool isShow显示光圈;

    /// <summary>
    /// Boom only counts down while this is zero or more, and each Boom call adds one to it
    /// afterwards.
    /// </summary>
    public int indexBoom = 0; //计算红包出现数量是否加1

   void Start()
   {

        //显示倍数
        aText = this.transform.GetChild(1).GetComponent<Text>();
        aText.text = index.ToString();
        guanquan = this.transform.GetChild(0).gameObject;
        guanquan1 = this.transform.GetChild(8).gameObject;
        guanquan2 = this.transform.GetChild(9).gameObject;
        g1 = guanquan.GetComponent<Image>();
        g2 = guanquan1.GetComponent<Image>();
        g3 = guanquan2.GetComponent<Image>();
        guanquan.gameObject.SetActive(false);
        guanquan1.gameObject.SetActive(false);
        guanquan2.gameObject.SetActive(false);
        pName = transform.parent.name;
        // The parent name must be four characters followed by a number, or int.Parse throws; for
        // example, a trailing "37" gives slot 37.
        slotIndex = int.Parse(pName.Remove(0, 4));
        // Slot 37 maps to rectangle cell (3, 7).
        rectX = slotIndex / 10;
        rectY = slotIndex % 10;

        // Slot 37 maps to hex cell (1, 12), with 25 slots per row.
        hexX = slotIndex / 25;
        hexY = slotIndex % 25;

        // A bomb placed with 4 or less starts pulsing at once; the flag stops Boom from starting a
        // second timer coroutine later.
        if (index <= 4 && !isShow显示光圈)//添加isShow显示光圈的判断，为了定义一次这个函数
        {
            StartCoroutine(timer());
            isShow显示光圈 = true; //设置为true，保证定义合适的定义次数
        }
    }

    void Update()
    {

    }

    public void Boom()
    {
        // In HelpMode on the rectangle board, indexBoom is reset to 1 so the countdown below
        // always runs.
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
        {
            if (SlotPanel.Instance.gameMode == GameMode.HelpMode)
            {
                indexBoom = 1;
            }
        }

        // Both board-shape branches do the same work.
        if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
        {
            if (indexBoom >= 0)
            {
                //由于判断第一次出现断号只会产生一个，因此把判断安置在此就会产生阻挡,
                //因此可以使继续点击使红包内容数字减到1便不再点击，炸弹爆炸过程中秒数减到0不会减到-1，这是因为阻挡让
                //减数不能进行。
                index--;
                //对图片上显示的秒数进行改变
                aText.text = index.ToString();
                // For example, index going from 1 to 0 raises the explosion and drag flags and
                // sets isBigMore; the already running timer loop acts on it on its next pass.
                if (index <= 0)
                {
                    GamePref.sInstance.IsBoom爆炸 = 1;
                    // Both arms set the same drag flag.
                    if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
                    {
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                    }
                    else
                    {
                        //保证在helpmode3出现倒数为0的数字时，可以进行拖曳
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                    }
                    isBigMore = true;           
                }
                else if (index <= 4)//当index小于等于4时，出现光圈
                {
                    if (!isShow显示光圈)//同理进行光圈显示
                    {
                        StartCoroutine(timer());
                        isShow显示光圈 = true;
                    }
                    
                }
                else
                {
                    // A count still above 4 clears the explosion flag.
                    GamePref.sInstance.IsBoom爆炸 = 0;
                }
            }

            // Counted after the check, so a value pushed below zero elsewhere stays blocked until
            // increments bring it back to zero.
            indexBoom++; //红包炸弹产生的累积，不至于产生在一个炸弹出现的过程中，再次产生炸弹
        }
        else
         {
            // Same countdown steps as the rectangle branch above.
            if (indexBoom >= 0)
            {
                //由于判断第一次出现断号只会产生一个，因此把判断安置在此就会产生阻挡,
                //因此可以使继续点击使红包内容数字减到1便不再点击，炸弹爆炸过程中秒数减到0不会减到-1，这是因为阻挡让
                //减数不能进行。
                index--;
                //对图片上显示的秒数进行改变
                aText.text = index.ToString();
                if (index <= 0)
                {
                    GamePref.sInstance.IsBoom爆炸 = 1;
                    if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
                    {
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                    }
                    else
                    {
                        //保证在helpmode3出现倒数为0的数字时，可以进行拖曳
                        GamePref.sInstance.IsDrag是否可以拖拽物体 = 1;
                    }
                    isBigMore = true;
                }
                else if (index <= 4)//当index小于等于4时，出现光圈
                {
                    if (!isShow显示光圈)//同理进行光圈显示
                    {
                        StartCoroutine(timer());
                        isShow显示光圈 = true;
                    }

                }
                else
                {
                    GamePref.sInstance.IsBoom爆炸 = 0;
                }
            }
            indexBoom++; //红包炸弹产生的累积，不至于产生在一个炸弹出现的过程中，再次产生炸弹

        }



    }




    /// <summary>
    /// 判断红包炸弹的光圈缩放
    /// </summary>
    /// <returns></returns>
    public IEnumerator timer()
    {
        // All three rings are shown for as long as the coroutine runs.
        guanquan.gameObject.SetActive(true);
        guanquan1.gameObject.SetActive(true);
        guanquan2.gameObject.SetActive(true);
        //当倒数出现光圈时
        while (isBig)
        {
            if (guanquan != null)
            {
                Vector3 vs = Vector3.one;
                guanquan.transform.DOScale(vs, 0f);
                guanquan1.transform.DOScale(vs, 0f);
                guanquan2.transform.DOScale(vs, 0f);
                g1.DOFade(0f, 0f);
                g2.DOFade(0f, 0f);
                g3.DOFade(0f, 0f);
                // The explosion branch runs once and ends the loop by clearing isBig.
                if (isBigMore)
                {
                    if (GamePref.sInstance.JOrL判断矩形六边形 == 0)
                    {
                        // Clears this bomb's cell in the board array, using the coordinates of the
                        // current board shape.
                        SetArray.Instance.dAarray[rectX, rectY] = 0;
                    }
                    else
                    {
                        // Both help-mode arms clear the same hex cell.
                        if (GamePref.sInstance.HelpMode帮助模式3 == 0)
                        {
                            LSetArray.Instance.dAarray[hexX, hexY] = 0;
                        }
                        else
                        {
                            LSetArray.Instance.dAarray[hexX, hexY] = 0;
                        }
                    }



                    // The main ring grows to full size over 0.4 seconds, and the next line waits
                    // for it to finish.
                    guanquan.transform.DOScale(new Vector3(15, 18, 0), 0.4f);

                    yield return new WaitForSeconds(0.4f);
                    GamePool.SpawnAS炸弹爆炸声音();
                    //放出炸弹爆炸声音
                    this.transform.GetChild(0).gameObject.SetActive(false);
                    this.transform.GetChild(1).gameObject.SetActive(false);
                    this.transform.GetChild(5).gameObject.SetActive(false);
                    this.transform.GetChild(6).gameObject.SetActive(true);
                    this.transform.GetChild(7).gameObject.SetActive(true);
                    //在放出炸弹爆炸声音（有爆炸声音的原因）的同时，震动屏幕效果出现
                    ShakeCamera.shakeCamera();
                    // Waits 0.5 seconds after the shake before choosing the next scene.
                    yield return new WaitForSeconds(0.5f);
                    //爆炸后的屏幕效果停顿0.5秒
                    if (GamePref.sInstance.HelpMode帮助模式1 == 0 || GamePref.sInstance.HelpMode帮助模式3 == 0)
                    {
                        if (GamePref.sInstance.GameMode游戏模式 != 6)
                        {
                            if (GamePref.sInstance.GameMode游戏模式 == 2)
                            {

                                Debug.Log(1);
                                GamePref.sInstance.HelpMode帮助模式1 = 1;     //游戏模式的两个判断
                                GamePref.sInstance.HelpMode帮助模式3 = 1;
                                GamePref.sInstance.HelpMode帮助模式2 = 1;
                                GamePref.sInstance.HelpMode帮助模式4 = 1;
                                GamePref.sInstance.IsFristGame是否第一次游戏 = 1;
                                GamePref.sInstance.Is第一次爆炸模式 = 1;

                                Help.Instance.close关闭炸弹手指虚线();
                                RENLAVO.DDLoadLevel.LoadRoot("BoomScene");

                            }


                            //普通模式
                            GamePref.sInstance.IsFristGame是否第一次游戏 = 1;
                        }
                        else
                        {
                            StartCoroutine(boomTimer());
                        }



                    }
                    else
                    {
                        StartCoroutine(boomTimer());
                    }


                    //跳出判断
                    isBig = false;

                }
                else
                {
                    // Pulse cycle: the three rings start 0.3 seconds apart, and each grows to 3.5
                    // and fades out over 0.9 seconds. With the waits, one pass takes 0.3 + 0.3 +
                    // 0.2 + 0.1 = 0.9 seconds.
                    if (guanquan != null && !isYC)
                    {
                        guanquan.transform.DOScale(new Vector3(3.5f, 3.5f, 3.5f), 0.9f);
                        g1.DOFade(1f, 0f);
                        g1.DOFade(0, 0.9f);
                        yield return new WaitForSeconds(0.3f);
                        g2.DOFade(1f, 0f);
                        g2.DOFade(0, 0.9f);
                        guanquan1.transform.DOScale(Vector3.one, 0f);
                        guanquan1.transform.DOScale(new Vector3(3.5f, 3.5f, 3.5f), 0.9f);
                        yield return new WaitForSeconds(0.3f);
                        g3.DOFade(1f, 0f);
                        g3.DOFade(0, 0.9f);
                        guanquan2.transform.DOScale(Vector3.one, 0f);
                        guanquan2.transform.DOScale(new Vector3(3.5f, 3.5f, 3.5f), 0.9f);
                        yield return new WaitForSeconds(0.2f);
                    }
                    // This is the only wait in a pass when isYC is set.
                    yield return new WaitForSeconds(0.1f);

                }
            }
        }
    }

    //更改参数的同时实现该方法调取参数设置
    public void yincang升级隐藏光圈()
    {
        // Starts the 5-second pause of the ring pulse.
        StartCoroutine(levelguangquan());
        
    }


    /// <summary>
    /// Overlapping calls each clear isYC when they end, so the first one to finish ends the pause.
    /// </summary>
    public IEnumerator levelguangquan()
    {
        isYC = true;
        Debug.Log(1);
        yield return new WaitForSeconds(5f);
        isYC = false;
        Debug.Log(2);
    }



    /// <summary>
    /// 炸弹爆炸结束之后调取场景
    /// </summary>
    /// <returns></returns>
    IEnumerator boomTimer()
    {
        // Waits 0.3 seconds, pushes the gameover scene, then removes this bomb object.
        yield return new WaitForSeconds(0.3f);
        RENLAVO.DDLoadLevel.PushScene("gameover");

        Destroy(gameObject);
    }



}
