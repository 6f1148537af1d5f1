using System.Collections.Generic;

/// <summary>
/// The magic weapon strengthening view: the weapon's name and level, each effect now and after the
/// next level, the silver and the fragments (held / needed) that level costs, and the strengthen
/// button.
/// </summary>
public class MagicWeaponReforceWindow : UIBasePane
{
    public UIButton reforceBtn;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UIPrefabPool attrPool;
    public UILabel costMoneyLabel;
    public UILabel chipCountLabel;

    private List<ReforceChangeItem> mAttrItems = new List<ReforceChangeItem>();

    /// <summary>
    /// Shows the weapon as it stands, after a strengthen result as before the first one.
    /// </summary>
    public void UpdateCallback(int weaponId, List<EquipStrengthResult> result)
    {
        IMagicWeapon module = GameApp.Inst.ModuleMgr.GetModule<IMagicWeapon>();
        MagicWeapon weapon = module.GetMagicWeaponById(weaponId);
        int costMoney;
        int needChipCount;
        List<EquipShowAttrValue> attrs = module.GetMagicWeaponStrengthShowInfo(weapon, out costMoney, out needChipCount);
        nameLabel.text = weapon.mName;
        levelLabel.text = "Lv." + weapon.mLevel;
        attrPool.SetSpawnCount<ReforceChangeItem>(attrs.Count, ref mAttrItems);
        for (int i = 0; i < attrs.Count; i++)
        {
            mAttrItems[i].SetData(attrs[i]);
        }
        costMoneyLabel.text = costMoney.ToString();
        chipCountLabel.text = module.GetMagicWeaponChipCount(weapon.mTemplateId) + "/" + needChipCount;
    }
}
