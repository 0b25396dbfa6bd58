/// <summary>
/// Shared game enumerations for share-button state, events, game modes, slot kinds and share
/// targets. Every member has an explicit integer value, so code that stores or compares these types
/// sees the number, not the name. Renaming a member keeps its value, but renumbering one changes
/// what stored values mean.
/// </summary>
public enum ButtonShareState
{
    isClosed = 0,
    isIcon = 1,
    isShareWindows = 2
}

public enum GameEventType
{
    NL_能量值变更消息 = 0,
    JK_金块值变更消息 = 1,
    YB_银币值变更消息 = 2,
    BS_买到新的步数 = 3,
    MF1_魔法道具1数量_炸弹_3x3 = 4,
    MF2_魔法道具2数量_锤子_1x1 = 5,
    MF3_魔法道具3数量_魔法枪_行列 = 6,
    MF4_魔法道具4数量_魔法球_同色收集 = 7,
    MF5_魔法道具5数量_镭射枪_增大一个 = 8,
    MF6_魔法道具6数量_魔法瓶_增大所有目标棋子 = 9,
    CancelTips_取消匹配提示 = 10,
    SpiderMove_蜘蛛移动 = 11,
    CancelGridRotate取消棋子旋转 = 12,
    BackToLevelScene回到选关场景 = 13,
    BackToPowerScene回到能量场景 = 14,
    BackToPropScene回到道具场景 = 15,
    BackToBuyPropScene回到购买道具场景 = 16,
    PK游戏开始回合提示 = 17,
    SpecialGemsChangeBack特殊棋子恢复 = 18,
    TurnOther回合转换 = 19,
    CancleSteps步数倒计时效果 = 20,
    PKModeEnd对战模式游戏结束 = 21,
    SignIn签到成功 = 22,
    GWRNG怪物扔南瓜 = 23,
    BackToPlayer回到玩家回合 = 24,
    UpdateBuyPropSceneJkButton刷新购买道具场景的金块按钮 = 25,
    JQRMove机器人走步 = 26
}

public enum GameMode
{
    ClassicMode = 0,
    RotateMode = 1,
    BoomMode = 2,
    TimedMode = 3,
    HelpMode = 4,
    EndlessMode = 5
}

/// <summary>
/// Matches GameMode value for value, except that 4 is NullMode where GameMode has HelpMode, so a
/// cast between the two keeps the number.
/// </summary>
public enum LGameMode
{
    ClassicMode = 0,
    RotateMode = 1,
    BoomMode = 2,
    TimedMode = 3,
    NullMode = 4,
    EndlessMode = 5
}

public enum LNSlotMode
{
    HavaBlock = 0,
    UnHavaBlock = 1,
    jieji = 2,
    time = 3
}

public enum LSlotMode
{
    HavaBlock = 0,
    UnHavaBlock = 1,
    jieji = 2,
    time = 3
}

/// <summary>
/// Has the same first three values as SlotMode, LSlotMode and LNSlotMode, but no time member at 3.
/// </summary>
public enum NSlotMode
{
    HavaBlock = 0,
    UnHavaBlock = 1,
    jieji = 2
}

public enum ShareType
{
    Native = 0,
    Facebook = 1,
    Twitter = 2,
    Whatsapp = 3
}

public enum SlotMode
{
    HavaBlock = 0,
    UnHavaBlock = 1,
    jieji = 2,
    time = 3
}
