/// <summary>
/// Result codes of the currency and energy shortfalls that GameUIController answers with a shop
/// prompt. They are numbered above the bands of ErrorCode so that no code means both.
/// </summary>
public enum ErrorCodeType
{
    ActivityV1Ret_TiliErr = 10001,
    ActivityV1Ret_GoldB,
    ArenaV1Ret_GoldNeedLack,
    BambooV1Ret_GoldLack,
    GateV1Ret_BuyTimesGold,
    InstanceV1Ret_GoldNotEnough,
    MysteryV1Ret_PriceNotEnough,
    PurchaseV1Ret_NotEnoughGold,
    PurchaseV1Ret_NotEnoughPrice,
    MallV1Ret_YuanbaoLack,
    ShopV1Ret_NotEnoughGold,
    RedenvelopeV1Ret_NewFreeTypeGold,
    RedenvelopeV1Ret_CanGetNotEnoughGold,
    RedenvelopeV1Ret_CanGetNotEnoughFreeGold,
    ActivityV1Ret_SILb,
    ArenaV1Ret_SilverNeedLack,
    MysteryV1Ret_SPriceNotEnough,
    ShopV1Ret_NotEnoughMoney,
    HeroV1Ret_EvolveLackMoney,
}
