/*
 * Drives the level-result panel. On Start it picks one of three panels from the result grade GG过关
 * (0, 1 or 2), records that grade in the per-level string GQ图标, and advances the current and
 * highest level counters when the level was passed. Its buttons replay, continue after a rewarded
 * ad, go to the next level, or close, and each slides the chosen panel away before a delayed scene
 * change. Replay mode (IsChongXin是否重新游戏 == 1) decides whether a grade is appended or overwritten,
 * and Replace swaps one digit in place.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using RENLAVO;
using System;
using UnityEngine.UI;

public class GameOverBtn : MonoBehaviour
{
    public RectTransform pos1;
    public RectTransform pos2;
    public RectTransform pos3;
    /// <summary>
    /// Start sets this from the grade, and every button slides it, so Start must run before any
    /// button handler.
    /// </summary>
    RectTransform pos;
    public Text targetScore;
    void Start () 
    {
        #region 点击按钮得到并记录过关的标记
        // GQ图标 holds one digit per level, with character k belonging to level k+1. When replaying,
        // a level beyond the string's length is appended. Otherwise the stored digit can only
        // rise: grade 1 overwrites 0, grade 2 overwrites 0 or 1, and a lower grade leaves it
        // unchanged.
        switch (GamePref.sInstance.GG过关)
        {
            case 0:
                pos = pos1;
                if (GamePref.sInstance.IsChongXin是否重新游戏 == 1)
                {
                    if (GamePref.sInstance.GQ图标.Length < GamePref.sInstance.GQ当前关卡)
                    {
                        GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 0);
                    }
                }
                else
                {
                    // Outside replay, grade 0 is appended only when the string is exactly one
                    // shorter than the current level, so no level gets a second digit this way.
                    if (GamePref.sInstance.GQ图标.Length == GamePref.sInstance.GQ当前关卡 - 1)
                    {
                        GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 0);
                    }
                }
                break;
            case 1:
                pos = pos2;
                if (GamePref.sInstance.IsChongXin是否重新游戏 == 1)
                {
                    if (GamePref.sInstance.GQ图标.Length < GamePref.sInstance.GQ当前关卡)
                    {
                        GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 1);
                    }
                    else
                       if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 0)
                    {
                        GamePref.sInstance.GQ图标 = Replace(GamePref.sInstance.GQ图标, GamePref.sInstance.GQ当前关卡, "1");
                    }
                    else
                       if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 1)
                    {
                        //不作为
                    }
                    else
                       if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 2)
                    {
                        //不作为
                    }
                }
                else
                {
                    // Outside replay, grades 1 and 2 are appended without any length check.
                    GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 1);
                }
                break;
            case 2:
                pos = pos3;
                if (GamePref.sInstance.IsChongXin是否重新游戏 == 1)
                {
                    if (GamePref.sInstance.GQ图标.Length < GamePref.sInstance.GQ当前关卡)
                    {
                        GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 2);
                    }
                    else
                    if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 1)
                    {
                        GamePref.sInstance.GQ图标 = Replace(GamePref.sInstance.GQ图标, GamePref.sInstance.GQ当前关卡, "2");
                    }
                    else
                     if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 0)
                    {
                        GamePref.sInstance.GQ图标 = Replace(GamePref.sInstance.GQ图标, GamePref.sInstance.GQ当前关卡, "2");
                    }
                    else
                       if (GamePref.sInstance.IsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.GQ图标.Substring(GamePref.sInstance.GQ当前关卡 - 1, 1)) == 2)
                    {
                        //不作为
                    }
                }
                else
                {
                    GamePref.sInstance.GQ图标 = string.Format("{0}{1}", GamePref.sInstance.GQ图标, 2);
                }
                break;
        }
        #endregion
        pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        // Only a passed level (grade 1 or 2) advances GQ当前关卡. When replaying, GQ总关卡 rises only if
        // the new level exceeds it, and replay mode is cleared. Otherwise both counters advance,
        // with GQ总关卡 capped at 120.
        if (GamePref.sInstance.GG过关 != 0)
        {
            if (GamePref.sInstance.IsChongXin是否重新游戏 == 1)
            {
                GamePref.sInstance.GQ当前关卡 += 1;
                if (GamePref.sInstance.GQ当前关卡 > GamePref.sInstance.GQ总关卡)//总关卡为最高玩过的关卡 如果超出总关卡则 总关卡 加1
                {
                    GamePref.sInstance.GQ总关卡 += 1;
                }
                GamePref.sInstance.IsChongXin是否重新游戏 = 0;
            }
            else//关卡加一 总关卡加一
            {
                GamePref.sInstance.GQ当前关卡 += 1;
                if (GamePref.sInstance.GQ总关卡<120)
                {
                    GamePref.sInstance.GQ总关卡 += 1;
                }
            }
        }
        targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
    }
    public void mAgainGame重新游戏()
    {
        GamePool.SpawnAS点击按钮声音();
        GamePref.sInstance.IsChongXin是否重新游戏 = 1;
        // Undoes the increment Start made for a passed level, so the same level reloads.
        if (GamePref.sInstance.GG过关 != 0)
        {
            GamePref.sInstance.GQ当前关卡 -= 1;
        }
      
        // Slides the panel to Y 12.8, and Timer reloads the current scene 0.3 s later.
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(Timer());
    }
    public void m返回游戏界面()
    {
        GamePool.SpawnAS点击按钮声音();
        // Nothing happens if no rewarded ad is ready or the ad reports failure.
        if (RENLAVO.DDAd.sInstance.RewardAdIsReady())
        {
            RENLAVO.DDAd.sInstance.RewardAdShow(delegate (bool aSuccess)
            {
                if (!aSuccess) return;

                // End flag 1 grants a multi-clear item with its animation, sets the continue
                // flags, and sets the end flag to 3. End flag 2 unpauses time, continues, and
                // resets the flag to 0. Any other value leaves the scene as it is.
                if (GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到==1)
                {
                    GamePref.sInstance.TimePause = 1;
                    DontDestroy.Instance.IsLookAd是否看广告();
                    GamePref.sInstance.DaoJu多消道具++;
                    GamePref.sInstance.GameOverLookAd游戏结束看广告 = 1;
                    GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
                    GamePref.sInstance.TimeMode时间模式游戏继续 = 1;
                    GamePref.sInstance.IsChongXin是否重新游戏 = 1;
                    GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 3;

                    DDLoadLevel.PopScene(1);
                }
                else   if (GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 == 2)
                {
                    GamePref.sInstance.TimeMode时间模式游戏结束看广告 =1;
                    GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
                    GamePref.sInstance.TimePause =0;
                    GamePref.sInstance.TimeMode时间模式游戏继续 = 1;
                    GamePref.sInstance.IsChongXin是否重新游戏 = 1;
                    GamePref.sInstance.TimeMode时间模式游戏结束是否是时间到 = 0;

                    DDLoadLevel.PopScene(1);
                }
            });
        }
    }
    /// <summary>
    /// Waits 5 s, grants one of each item, then pops back to the game scene.
    /// </summary>
    IEnumerator AdLook()
    {
        yield return new WaitForSeconds(5f);
        GamePref.sInstance.DaoJu单消道具 += 1;
        GamePref.sInstance.DaoJu多消道具 += 1;
        DDLoadLevel.PopScene(1);
    }
    public void m下一关()
    {
        // Beyond level 120, this goes to the level-selection scene instead.
        if (GamePref.sInstance.GQ当前关卡 <= 120)
        {
            GamePool.SpawnAS点击按钮声音();
            // Below 120, the current level jumps to the highest one reached. At 120 it enters
            // replay mode instead, which makes the next Start overwrite grades rather than append
            // them.
            if (GamePref.sInstance.GQ总关卡<120)
            {
                GamePref.sInstance.GQ当前关卡 = GamePref.sInstance.GQ总关卡;
            }
            else
            {
                GamePref.sInstance.IsChongXin是否重新游戏 = 1;
            }
            // GQ关卡 holds one mode digit per level, and a digit is drawn only when the highest
            // level has none yet.
            if (GamePref.sInstance.GQ关卡.Length < GamePref.sInstance.GQ总关卡)
            {
                m随机关卡();
            }

            pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
            StartCoroutine(Timer());
        }
        else
        {
            DDLoadLevel.LoadRoot("TimeModeXuanGuan");
        }
    }
    public IEnumerator Timer()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.LoadRoot(GamePref.sInstance.SceneName);
    }
    /// <summary>
    /// 过关关闭按钮
    /// </summary>
    public void CloseBtn关闭按钮()
    {
        GamePool.SpawnAS点击按钮声音();
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(UIMove());
        // Unlike CloseBtn关闭, which loads "main", this returns to the game by popping the result
        // scene. It also re-enables drag, unpauses time and enters replay mode.
        GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
        GamePref.sInstance.TimePause = 0;
        GamePref.sInstance.IsChongXin是否重新游戏 = 1;
    }
    public void CloseBtn关闭()
    {
        GamePool.SpawnAS点击按钮声音();
        pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1, 0);
        StartCoroutine(CloseTime());
    }
    public IEnumerator UIMove()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.PopScene(1);
    }
    public IEnumerator CloseTime()
    {
        yield return new WaitForSeconds(0.3f);
        DDLoadLevel.LoadRoot("main");
    }
    /// <summary>
    /// 随机关卡
    /// </summary>
    public void m随机关卡()
    {
        // Random.Range with int bounds excludes the upper bound, so mode is 1–4. A roll equal to
        // the current mode recurses until it differs, so two consecutive levels never share a
        // mode. Example: with current mode 3, a roll of 3 retries; a roll of 2 sets mode 2 and
        // turns "14" into "142".
        int mode;
        mode = UnityEngine.Random.Range(1, 5);
        if (GamePref.sInstance.GQ当前关卡模式 == mode)
        {
            m随机关卡();
        }
        else
        {
            GamePref.sInstance.GQ当前关卡模式 = mode;
            GamePref.sInstance.GQ关卡 = string.Format("{0}{1}", GamePref.sInstance.GQ关卡, mode);
            return;
        }
    }
    /// <summary>
    /// 过关保存用
    /// </summary>
    /// <param name="s"></param>
    /// <param name="a当前关卡"></param>
    /// <param name="newstring"></param>
    /// <returns></returns>
    public string Replace(string s, int a当前关卡, string newstring)
    {
        // a当前关卡 is 1-based: this keeps the characters before it, inserts newstring, and keeps
        // everything after it. Example: ("120", 3, "2") gives "12" + "2" + "" = "122". The level
        // must lie within the string's length.
        return s.Substring(0, a当前关卡 - 1) + newstring + s.Substring(a当前关卡);
    }
}
