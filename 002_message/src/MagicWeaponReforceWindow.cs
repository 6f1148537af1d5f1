using System.Collections.Generic;

/// <summary>
/// The magic weapon strengthening view; it keeps the last result it was given for its weapon.
/// </summary>
public class MagicWeaponReforceWindow : UIBasePane
{
    private int mWeaponId;
    private List<EquipStrengthResult> mLastResult;

    public void UpdateCallback(int weaponId, List<EquipStrengthResult> result)
    {
        mWeaponId = weaponId;
        mLastResult = result;
    }
}
