/// <summary>
/// Four welfare enums: quest and reward kinds are numbered from 1, while show and receive status
/// values are numbered from 0.
/// </summary>
public enum WelfareQuestType
{
    WQT_EquipStar = 1,
    WQT_ArenaRank = 2,
    WQT_ComposeTreasure = 3,
    WQT_PveUseCatchMagicWeapon = 4,
    WQT_FightSpiritStar = 5,
    WQT_MysticRefresh = 6,
    WQT_MysticBuy = 7,
    WQT_FinishPve = 8,
    WQT_FinishMagicWeaponDuplicate = 9
}

public enum WelfareRewardType
{
    WRT_CHARGE = 1,
    WRT__LOGIN = 2,
    WRT__CONSUME = 3,
    WRT__QUEST = 4
}

/// <summary>
/// Zero means not shown, so a default-initialized field reads as WSS_NotShow.
/// </summary>
public enum WelfareShowStatus
{
    WSS_NotShow = 0,
    WSS_HasCanReciveReward = 1,
    WSS_NotFinish = 2
}

public enum WelfareStatus
{
    WS_CannotRecive = 0,
    WS_CanRecive = 1,
    WS_HasRecived = 2
}
