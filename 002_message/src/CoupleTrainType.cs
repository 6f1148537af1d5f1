public enum CoupleTrainType
{
    /// <summary>
    /// Explicit 0 and 1; CTT_Item is the default value.
    /// </summary>
    CTT_Item = 0,   //道具
    CTT_Gold = 1,   //铜钱
};
