/*
 * Lays out the magic weapon list screen. SetData fills the equip list panel, the count label and
 * the empty-state objects. SetLeftData shows the selected entry in the info item, and
 * SetBagCapacity refreshes the capacity in the count label.
 */
using System.Collections;

public class MagicWeaponListWindow : UIBasePane
{
    public GeneralEquipListPanel mgeneralEquipListPanel;
    public WeaponInfoItem mweaponInfoItem;

    public UILabel numLabel;
    public UIButton addButton;
    public UIButton magicWeaponButton;

    /// <summary>
    /// Card count from the last SetData, reused by SetBagCapacity so only the capacity changes.
    /// </summary>
    private int curItenCount; 

	public UnityEngine.GameObject noMagicWeapon;
	public bool hadMagicWeapon;
	public UnityEngine.GameObject MagicWeaponItem;
	public UnityEngine.GameObject rightBgObj;
	public UnityEngine.GameObject rightScorllBar;
    public UnityEngine.GameObject generalBag_heroNumTitleLabel;
    public UILabel generalLable;

    public bool IsMagicWeaponBag;

    /// <summary>
    /// hadMagicWeapon counts every entry, padding and templates included, so the empty state
    /// appears only when dataSource is empty. The label reads totalCount/maxGeneBagCount, for
    /// example 7/50. IsMagicWeaponBag must be set before this call, because it chooses between the
    /// general label and the title label plus add button.
    /// </summary>
    public void SetData(ArrayList dataSource, 
                        int totalCount, 
                        int inbattleCount, 
                        int maxGeneBagCount, 
                        GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
    {
        curItenCount = totalCount;
		hadMagicWeapon = dataSource.Count > 0 ? true : false;
		SetEmptyWindows(hadMagicWeapon);
		mgeneralEquipListPanel.SetData(dataSource, inbattleCount, onClickEquipItem, totalCount, true, BaseEquipType.BET_MagiceWeapon);
		numLabel.text = totalCount + "/" + maxGeneBagCount;
        NGUITools.SetActive(generalLable.gameObject, !IsMagicWeaponBag);
        NGUITools.SetActive(generalBag_heroNumTitleLabel, IsMagicWeaponBag);
        NGUITools.SetActive(addButton.gameObject, IsMagicWeaponBag);
        generalLable.text = LanguageMgr.languageData.magicWeaponList_mwToMount;
    }

	/// <summary>
	/// Picks a SetData overload by runtime type: a MagicWeapon card, or a MagicWeaponTemplate,
	/// which also gets the skill lookup. Any other value, null included, leaves the info item
	/// unchanged.
	/// </summary>
	public void SetLeftData(object weapon, WeaponInfoItem.GetBuffInfoHandler onGetBuffInfoHandler, WeaponInfoItem.GetMagicWeaponSkillInfoHandler getInfoHandler)
    {
		MagicWeapon card = weapon as MagicWeapon;
        if (card != null)
        {
            mweaponInfoItem.SetData(card, onGetBuffInfoHandler, false, false);
        }
        else
        {
			MagicWeaponTemplate mTmp = weapon as MagicWeaponTemplate;
            if (mTmp != null)
			{
				mweaponInfoItem.SetData(mTmp, getInfoHandler, onGetBuffInfoHandler, true, false);
            }
        }
    }

    public void SetRightItemSelect(object mmagicWeapon)
    {
		mgeneralEquipListPanel.SetItemSelect(mmagicWeapon);
    }

    public void Dispose(GeneralBaseTallCardItem.OnClickItemHandler onClickEquipItem)
    {
        mgeneralEquipListPanel.Dispose(onClickEquipItem);
    }

    public void SetBagCapacity(int packageCapacity)
    {
        numLabel.text = curItenCount + "/" + packageCapacity;
    }

	/// <summary>
	/// True shows the item area and scroll bar and hides the empty placeholder; false does the
	/// reverse and puts the panel in its empty state.
	/// </summary>
	public void SetEmptyWindows(bool show)
	{
		NGUITools.SetActive(noMagicWeapon, !show);
		NGUITools.SetActive(MagicWeaponItem, show);
		NGUITools.SetActive(rightScorllBar.gameObject, show);
		mgeneralEquipListPanel.SetEmpty(!show, BaseEquipType.BET_MagiceWeapon);
	}
}
