/*
 * Keeps the game's saved settings and progress in Unity PlayerPrefs behind a lazily created
 * singleton, along with a few input flags that live only in memory. Each saved property builds its
 * storage key at runtime from its own accessor's name, so the key is the property name, and a
 * property's getter and setter always use the same entry. The first construction runs Init. Init
 * writes every default only while the stored Inited flag is 0, so saved values survive later
 * launches. Int and float writes go through Save, which groups flushes into one delayed disk write
 * while playing; string writes flush to disk at once.
 */
using System;
using UnityEngine;

/// <summary>
/// The constructor is private, so callers reach the object only through sInstance. All saved state
/// lives in PlayerPrefs, not in the object; only the public fields and CurrentScoreDQFS当前分数 belong
/// to the instance itself.
/// </summary>
public class GamePref
{
    /// <summary>
    /// Runs Init during construction, so the first read of sInstance both creates the object and,
    /// on a fresh store, writes every default before any getter can run.
    /// </summary>
    private GamePref()
    {
        this.Init();
    }

    /// <summary>
    /// Writes the stored defaults only when the Inited key reads 0, which includes a missing key.
    /// Once they are written, calling Init again leaves saved progress alone and only resets the
    /// two in-game drag flags at the end. It is public, so it can be called more than once.
    /// </summary>
    public void Init()
    {
        if (!this.Inited)
        {
            // Each assignment below goes through a property setter that writes PlayerPrefs and
            // calls Save. While playing, the first of them schedules the delayed flush and the
            // rest return early, so the whole block reaches disk as a single write about one
            // second later.
            this.Inited = true;
            // Assigning JK金块 and YB银币 also fires their change events. Any listener already
            // registered when this runs receives 100 and 200 here.
            this.JK金块 = 100;
            this.YB银币 = 200;
            this.MaxLevel = 100;
            this.MaxOpenedLevel = 1;
            this.CurrentLevel = 1;
            this.BestScore = 0;
            this.TimePause = 0;
            this.SceneName = string.Empty;
            this.DayNum = 8;
            this.SignDay = 0;
            // The four groups with prefixes GQ, LGQ, NGQ and LNGQ get the same starting values: 过关
            // 0, 当前关卡 1, 当前关卡模式 1, 关卡 as the string "3", 总关卡 1 and an empty 图标. Their 棋盘 strings
            // are set further down.
            this.GG过关 = 0;             // 是否通关
            this.GQ当前关卡 = 1;  // 根据模式不一样棋盘格局不一样并存储
            this.GQ当前关卡模式 = 1;  // 判断组模式并存储
            this.GQ关卡 = "3";       // 用于UI显示
            this.TimePause1 = 100; // 连击加时
            this.IsChongXin是否重新游戏 = 0; // 是否重新开始
            this.GQ总关卡 = 1;  // 判断组模式并存储
            this.GQ图标 = string.Empty;  // 显示图标颜色
            // Both prop counts start at 0. Their setters store whatever int they are given, with
            // no clamping.
            this.DaoJu单消道具 = 0;
            this.DaoJu多消道具 = 0;
            this.LGG过关 = 0;             // 是否通关
            this.LGQ当前关卡 = 1;  // 根据模式不一样棋盘格局不一样并存储
            this.LGQ当前关卡模式 = 1;  // 判断组模式并存储
            this.LGQ关卡 = "3";       // 用于UI显示
            this.LIsChongXin是否重新游戏 = 0; // 是否重新开始
            this.LGQ总关卡 = 1;  // 判断组模式并存储
            this.LGQ图标 = string.Empty;  // 显示图标颜色
            this.NGG过关 = 0;             // 是否通关
            this.NGQ当前关卡 = 1;  // 根据模式不一样棋盘格局不一样并存储
            this.NGQ当前关卡模式 = 1;  // 判断组模式并存储
            this.NGQ关卡 = "3";       // 用于UI显示
            this.NIsChongXin是否重新游戏 = 0; // 是否重新开始
            this.NGQ总关卡 = 1;  // 判断组模式并存储
            this.NGQ图标 = string.Empty;  // 显示图标颜色
            this.LNGG过关 = 0;             // 是否通关
            this.LNGQ当前关卡 = 1;  // 根据模式不一样棋盘格局不一样并存储
            this.LNGQ当前关卡模式 = 1;  // 判断组模式并存储
            this.LNGQ关卡 = "3";       // 用于UI显示
            this.LNIsChongXin是否重新游戏 = 0; // 是否重新开始
            this.LNGQ总关卡 = 1;  // 判断组模式并存储
            this.LNGQ图标 = string.Empty;  // 显示图标颜色

            this.JOrL判断矩形六边形 = 0;  // 判断矩形和六边形
            this.HighScoreBoom爆炸模式最高分 = 0;
            this.HighScoreRotate旋转模式最高分 = 0;
            this.HighScoreTime时间模式最高分 = 0;
            this.LHighScoreClassic古典模式最高分 = 0;
            this.LHighScoreBoom爆炸模式最高分 = 0;
            this.LHighScoreRotate旋转模式最高分 = 0;
            this.LHighScoreTime时间模式最高分 = 0;
            this.CurrentScore当前分数 = 0;
            this.GameMode游戏模式 = 0; // 0古典模式，1爆炸模式，2旋转模式，3时间模式
            this.MusicOff音乐开关 = 1; // 开关
            this.IsFristGame是否第一次游戏 = 0;
            this.IsBoom爆炸 = 0;
            this.IsDes是否能消除 = 0;
            this.IsLevel是否升级 = 0;
            this.IsDrag是否可以拖拽物体 = 0;
            this.TargetScore目标分 = 50; // 目标分数
            this.GameOverLookAd游戏结束看广告 = 0;
            this.TimeMode时间模式游戏结束看广告 = 0;
            this.TimeMode时间模式游戏结束是否是时间到 = 0;
            this.TimeMode时间模式游戏继续 = 0;
            this.HelpMode帮助模式1 = 0;
            this.HelpMode帮助模式2 = 0;
            this.HelpMode帮助模式3 = 0;
            this.HelpMode帮助模式4 = 0;
            this.Is第一次爆炸模式 = 0;
            this.Is第一次旋转模式 = 0;
            this.Is第一次道具模式 = 0;
            this.sign未签到关闭时间 = 0;
            this.Is是否是帮助模式 = 0;
            this.Is第一次看广告使用道具 = 0;
            this.IsHelp是否是帮助模式 = 0;
            this.IsSignIn签到图标变暗 = 0;

            // All four board slots get the same initial string, but each is stored under its own
            // key, so a later write to one slot leaves the other three unchanged.
            this.GQ棋盘 = "00012345067089021057060894032105607049807980210346051042097603108509416302570805791320426098079802103460510060894032106030";
            this.LGQ棋盘 = "00012345067089021057060894032105607049807980210346051042097603108509416302570805791320426098079802103460510060894032106030";
            this.NGQ棋盘 = "00012345067089021057060894032105607049807980210346051042097603108509416302570805791320426098079802103460510060894032106030";
            this.LNGQ棋盘 = "00012345067089021057060894032105607049807980210346051042097603108509416302570805791320426098079802103460510060894032106030";

            // This runs only while playing. Outside play mode, each setter above has already
            // flushed through Save's synchronous branch.
            if (Application.isPlaying)
            {
                this.Save();
            }
        }
        // These two resets run on every Init call, even when the defaults already exist, so
        // calling Init again clears an in-game drag left in progress. The 教学中 pair is not reset
        // here.
        this.isCanClick避免拖拽过程中再次点击出错Game中 = true; // 避免拖拽过程中再次点击出错
        this.is是否结束拖拽Game中 = true;//结束拖拽
    }

    /// <summary>
    /// These are plain fields, not backed by PlayerPrefs. They reset to their initializers on each
    /// launch; isDown按下 starts false. The Game中 and 教学中 sets hold the same three pieces of input
    /// state for two separate contexts.
    /// </summary>
    public bool isDown按下;
    public bool isCanClick避免拖拽过程中再次点击出错Game中 = true; // 避免拖拽过程中再次点击出错
    public string str点击的是哪个物体Game中 = string.Empty;
    public bool is是否结束拖拽Game中 = true;//结束拖拽
    public bool isCanClick避免拖拽过程中再次点击出错教学中 = true; // 避免拖拽过程中再次点击出错
    public bool is是否结束拖拽教学中 = true;//结束拖拽
    public string str点击的是哪个物体教学中 = string.Empty;

    /// <summary>
    /// Stored as the int 1 or 0 under the key "Inited". Reads use GetIntDefault with a fallback of
    /// 0, so a fresh store yields false without the missing-key error that GetInt would log.
    /// </summary>
    private bool Inited
    {
        get
        {
            // GetCurrentMethod().Name is the accessor's runtime name, "get_Inited" or
            // "set_Inited", and Substring(4) drops the four-character prefix to leave "Inited".
            // Every saved property below uses the same step. Renaming a property therefore moves
            // it to a new key, and the value saved under the old name is no longer read.
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return (this.GetIntDefault(key, 0) == 0) ? false : true;
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value ? 1 : 0);
        }
    }


    /// <summary>
    /// The value is a double. For example, 17 elapsed minutes divided by it gives 3.4, of which 3
    /// are whole units.
    /// </summary>
    public const double CONST_MINUTE_PER_ENERGY_恢复一能量需多少分钟 = 5; // 游戏每5分钟恢复一个体力
    /// <summary>
    /// Creates the single instance on the first read and then returns the same object. Because the
    /// constructor runs Init, the first caller also pays for writing all the defaults on a fresh
    /// store.
    /// </summary>
    public static GamePref sInstance
    {
        get
        {
            if (GamePref._pref == null)
            {
                GamePref._pref = new GamePref();
            }
            return GamePref._pref;
        }
    }

    /// <summary>
    /// Unlike most int properties, this setter also sends GameEventType.JK_金块值变更消息 with the new
    /// value after storing it, so a listener that reads JK金块 sees the value already in PlayerPrefs.
    /// The event fires even when the value has not changed.
    /// </summary>
    public int JK金块
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            // If the key is missing, for example because the entry was deleted while Inited stays
            // 1, this returns -9999 and logs an error.
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
            RENLAVO.DDEvent.SendEvent(GameEventType.JK_金块值变更消息, value);
        }
    }

    /// <summary>
    /// Uses the same store-then-send order as JK金块, but sends the 银币 event type.
    /// </summary>
    public int YB银币
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
            RENLAVO.DDEvent.SendEvent(GameEventType.YB_银币值变更消息, value);
        }
    }

    /// <summary>
    /// A plain int slot. As with the other int properties below, reads go to GetInt and writes go
    /// to SetInt, which changes PlayerPrefs immediately but leaves the disk flush to Save.
    /// </summary>
    public int MaxLevel
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int MaxOpenedLevel
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int CurrentLevel
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int TimePause
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Init sets this to 100 and sets TimePause to 0. The two values are stored under separate
    /// keys.
    /// </summary>
    public int TimePause1
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// A string slot. On a missing key, GetString returns an error-message text instead of null or
    /// an empty string, so a comparison with string.Empty fails in that case. Writes flush to disk
    /// immediately through SetString.
    /// </summary>
    public string SceneName
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    /// <summary>
    /// Init sets DayNum to 8 and SignDay to 0. The two are stored independently, and nothing here
    /// keeps SignDay within DayNum.
    /// </summary>
    public int SignDay
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int DayNum
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// This is the first member of the unprefixed GQ group. The LGQ, NGQ and LNGQ groups below
    /// repeat the same members under their own prefixed names, so each group keeps its own saved
    /// values.
    /// </summary>
    public int GG过关
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Stored as a string, not an int; Init sets it to "3".
    /// </summary>
    public string GQ关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public int GQ当前关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int GQ当前关卡模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsChongXin是否重新游戏
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int GQ总关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Init stores an empty string here, so a read after Init returns "" rather than the
    /// missing-key text from GetString.
    /// </summary>
    public string GQ图标
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    /// <summary>
    /// The setter writes the value as given; a negative count would be stored unchanged.
    /// </summary>
    public int DaoJu单消道具
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int DaoJu多消道具
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// The LGQ group mirrors the GQ members. Because each key is the full property name, LGQ图标 and
    /// GQ图标 never share an entry.
    /// </summary>
    public string LGQ图标
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public int LGQ总关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LIsChongXin是否重新游戏
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LGQ当前关卡模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LGQ当前关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LGG过关
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public string LGQ关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    /// <summary>
    /// The NGQ group repeats the same member set under its own keys, with the same defaults from
    /// Init.
    /// </summary>
    public string NGQ图标
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public int NGQ总关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int NIsChongXin是否重新游戏
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int NGQ当前关卡模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int NGQ当前关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int NGG过关
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public string NGQ关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }


    /// <summary>
    /// The LNGQ group is the fourth copy of the member set, also with its own keys and the same
    /// Init defaults.
    /// </summary>
    public string LNGQ图标
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public int LNGQ总关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LNIsChongXin是否重新游戏
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LNGQ当前关卡模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LNGQ当前关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LNGG过关
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public string LNGQ关卡
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public int JOrL判断矩形六边形   // 0代表矩形盘   不为0代表六边形
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// The setter always overwrites. Keeping the higher of an old and new score is left to the
    /// caller.
    /// </summary>
    public int BestScore
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Each per-mode high score also overwrites unconditionally. The L-prefixed set below uses
    /// separate keys, so its values are kept apart from these.
    /// </summary>
    public int HighScoreBoom爆炸模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int HighScoreRotate旋转模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int HighScoreTime时间模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LHighScoreClassic古典模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LHighScoreBoom爆炸模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LHighScoreRotate旋转模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int LHighScoreTime时间模式最高分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Saved to PlayerPrefs and reset to 0 only on the first Init, so its value carries over
    /// between launches. CurrentScoreDQFS当前分数 at the end of the class is different: it lives only
    /// in memory.
    /// </summary>
    public int CurrentScore当前分数
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// The setter accepts any int. The 0 to 3 mapping noted in Init is not enforced here.
    /// </summary>
    public int GameMode游戏模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsFristGame是否第一次游戏
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsBoom爆炸
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsDes是否能消除
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsLevel是否升级
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Init stores 1 here. Like the other flags, it is an int written as given rather than a bool.
    /// </summary>
    public int MusicOff音乐开关
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsDrag是否可以拖拽物体
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }
    public int TargetScore目标分
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// The three ad and continue flags below are independent int keys, all set to 0 by Init.
    /// </summary>
    public int GameOverLookAd游戏结束看广告
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int TimeMode时间模式游戏结束看广告
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int TimeMode时间模式游戏结束是否是时间到
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int TimeMode时间模式游戏继续
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// These four help flags are independent keys, each set to 0 by Init.
    /// </summary>
    public int HelpMode帮助模式1
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int HelpMode帮助模式2
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int HelpMode帮助模式3
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int HelpMode帮助模式4
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int Is第一次爆炸模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int Is第一次旋转模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int Is第一次道具模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int sign未签到关闭时间
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Stored under a different key from IsHelp是否是帮助模式 below, so the two values are independent of
    /// each other.
    /// </summary>
    public int Is是否是帮助模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int Is第一次看广告使用道具
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsHelp是否是帮助模式
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    public int IsSignIn签到图标变暗
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetInt(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetInt(key, value);
        }
    }

    /// <summary>
    /// Board strings are written through SetString, so each board update reaches disk immediately
    /// instead of waiting for the one-second batch.
    /// </summary>
    public string GQ棋盘
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public string LGQ棋盘
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public string NGQ棋盘
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    public string LNGQ棋盘
    {
        get
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            return this.GetString(key);
        }
        set
        {
            string key = System.Reflection.MethodBase.GetCurrentMethod().Name.Substring(4);
            this.SetString(key, value);
        }
    }

    /// <summary>
    /// Not backed by PlayerPrefs: it starts at 0 on each launch and Init does not touch it.
    /// </summary>
    public int CurrentScoreDQFS当前分数 { get; set; }  // 单消道具的当前分数

    /// <summary>
    /// Returns the stored float. If the key is absent, it logs to both loggers and returns -9999 as
    /// a marker value.
    /// </summary>
    private float GetFloat(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        // Both the project logger and Unity's Debug.LogError receive the message, so a missing key
        // shows up in the console as an error.
        RENLAVO.DDLog.Log1("失败了，没有设置float默认值key=" + key);
        Debug.LogError("失败了，没有设置float默认值key=" + key);
        return -9999;
    }

    /// <summary>
    /// The silent variant: it logs nothing and returns the fallback the caller supplies.
    /// </summary>
    private float GetFloatDefault(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// Changes the value in PlayerPrefs immediately, so reads see it at once, then calls Save.
    /// While playing, the disk write can therefore come up to a second later.
    /// </summary>
    private void SetFloat(string key, float num)
    {
        PlayerPrefs.SetFloat(key, num);
        this.Save();
    }

    /// <summary>
    /// Checks HasKey first because PlayerPrefs.GetInt alone returns 0 for a missing key, which
    /// could not be told apart from a stored 0. A caller that adds 10 to a missing value would get
    /// -9999 + 10 = -9989.
    /// </summary>
    private int GetInt(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        RENLAVO.DDLog.Log1("失败了，没有设置int默认值key=" + key);
        Debug.LogError("失败了，没有设置int默认值key=" + key);
        return -9999;
    }

    /// <summary>
    /// The silent int variant, used by Inited with a fallback of 0 so that a fresh store reads as
    /// "not yet initialised".
    /// </summary>
    private int GetIntDefault(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// Same write-then-Save pattern as SetFloat; every int property setter in the class ends here.
    /// </summary>
    private void SetInt(string key, int num)
    {
        PlayerPrefs.SetInt(key, num);
        this.Save();
    }

    /// <summary>
    /// On a missing key, this returns the error text itself, built from the prefix and the key. The
    /// result is never null or empty in that case, and it can only be told apart from stored data
    /// by that prefix.
    /// </summary>
    private string GetString(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        RENLAVO.DDLog.Log1("失败了，没有设置string默认值key=" + key);
        Debug.LogError("失败了，没有设置string默认值key=" + key);
        return "失败了，没有设置string默认值key=" + key;
    }

    /// <summary>
    /// The silent string variant, which returns the caller's fallback when the key is absent.
    /// </summary>
    private string GetStringDefault(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }

    /// <summary>
    /// Unlike SetInt and SetFloat, this calls PlayerPrefs.Save directly and skips the batching in
    /// Save, so every string write costs an immediate disk write.
    /// </summary>
    private void SetString(string key, string str)
    {
        PlayerPrefs.SetString(key, str);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// While playing, it groups flushes together. If a delay named "GamePref_Save()" is already
    /// pending, the call returns; otherwise it schedules SaveImmediately for one second later. For
    /// example, SetInt at t=0 schedules the flush for t=1, a second SetInt at t=0.4 returns early,
    /// and both values reach disk at t=1. Outside play mode it flushes synchronously.
    /// </summary>
    public void Save()
    {
        if (Application.isPlaying)
        {
            if (RENLAVO.DDDelay.DelayContains("GamePref_Save()"))
            {
                return;
            }
            // The same delay name is used for the check above and for this call; if the two
            // strings differ, the early return above never triggers.
            RENLAVO.DDDelay.DelayCall("GamePref_Save()", 1f, new Action(this.SaveImmediately));
        }
        else
        {
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Flushes at once without checking for a pending delay. It is the callback that Save
    /// schedules, and because it is public, other code can force a flush. Any delay that is already
    /// pending still fires later and flushes again.
    /// </summary>
    public void SaveImmediately()
    {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Backing field for sInstance; it stays null until the first read.
    /// </summary>
    private static GamePref _pref = null;
}
