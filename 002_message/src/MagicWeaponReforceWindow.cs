using System.Collections.Generic;

/// <summary>
/// The magic weapon strengthening view: its strengthen button and its weapon's level; it keeps the
/// last result it was given for its weapon.
/// </summary>
public class MagicWeaponReforceWindow : UIBasePane
{
    public UIButton reforceBtn;
    public UILabel levelLabel;

    private int mWeaponId;
    private List<EquipStrengthResult> mLastResult;

    public void UpdateCallback(int weaponId, List<EquipStrengthResult> result)
    {
        mWeaponId = weaponId;
        mLastResult = result;
        levelLabel.text = "Lv." + GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>().GetMagicWeaponById(weaponId).mLevel;
    }
}
