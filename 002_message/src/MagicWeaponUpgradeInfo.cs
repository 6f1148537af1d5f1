using System;

/// <summary>
/// The cost of strengthening a weapon of quality mQua from level mLevel to the next.
/// </summary>
[Serializable]
public class MagicWeaponUpgradeInfo
{
    public int mQua;
    public int mLevel;
    public int mMoney;
    public int mNeedChipCount;
}
