/*
 * Left-hand detail panel of the bag. SetData switches between an empty and a filled layout and
 * draws the selected spirit's card, owner and quality. For non-exp spirits it asks its controller,
 * through two delegate fields, for upgrade preview figures and attribute text. Exp-type spirits
 * instead show the experience they give when eaten, and their upgrade button is hidden. The top
 * attribute line copies the lower one, so it is drawn last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class FightSpiritBagDetailItem : MonoBehaviour
{
    public GameObject detailContainer;
    public GameObject emptyContainer;
    public UIPrefabPool cardItemPrefab;
    private GeneralBaseTallCardItem generalBaseTallCardItem;
    public CardExpPreviewItem previewItem;
    public UIButton upgradeBt;

    public UILabel owerNameLabel;
    public UILabel quaLabel;

    public CardAttributeItem attrItemTop;

    public CardAttributeItem attrItem;
    public UIRichText descLabel;


    /// <summary>
    /// Spirit last passed to SetData; GetCurShowFightSpiritId and freshViewData read it.
    /// </summary>
    private FightSpirit mFightSpirit;

    public delegate List<AttrShowAddValue> OnGetPreViewInfoHandler(FightSpirit fightSpirit, out int addExp, out int can_upgrade_level);
    /// <summary>
    /// Assigned by the bag controller. It returns the attribute list and, through out parameters,
    /// the experience to add and the level that can be reached.
    /// </summary>
    public OnGetPreViewInfoHandler onGetPreViewInfoHandler;

    public delegate List<AttrShowAddValue> OnGetOneLevelPreviewInfoHandler(FightSpirit fightSpirit);
    public OnGetOneLevelPreviewInfoHandler onGetOneLevelPreviewInfoHandler;

    public delegate void OnFightSpiritUpgradeHandler(FightSpirit fightSpirit);
    public OnFightSpiritUpgradeHandler onFightSpiritUpgradeHandler;

    public int GetCurShowFightSpiritId()
    {
        return mFightSpirit.mId;
    }

    public void SetEmpty(bool isEmpty = true)
    {
        NGUITools.SetActive(detailContainer, !isEmpty);
        NGUITools.SetActive(emptyContainer, isEmpty);
    }

    public void SetData(FightSpirit fightSpirit)
    {
        SetEmpty(fightSpirit == null);

        mFightSpirit = fightSpirit;
        // The card is taken from the pool once and reused by later calls.
        if (null == generalBaseTallCardItem)
        {
            generalBaseTallCardItem = cardItemPrefab.SetSpawnCount<GeneralBaseTallCardItem>();
            generalBaseTallCardItem.isColliderItem = false;
            generalBaseTallCardItem.inScrollView = false;
        }
        generalBaseTallCardItem.cardState = GeneralBaseTallCardItem.CardState.fightSpirit;
        generalBaseTallCardItem.SetData(mFightSpirit, false, true);
        // Without an owner, the name is blanked and its parent hidden; with one, the name is
        // tinted by the owner's quality.
        owerNameLabel.text = (mFightSpirit.mOwner == null) ? string.Empty : mFightSpirit.mOwner.mName;
        if (mFightSpirit.mOwner != null)
        {
            owerNameLabel.color = CardUtil.GetGeneralCardTextColor(mFightSpirit.mOwner.mQua);
        }
        NGUITools.SetActive(owerNameLabel.parent.gameObject, mFightSpirit.mOwner != null);
        quaLabel.text = mFightSpirit.mQua.ToString();

        NGUITools.SetActive(upgradeBt.gameObject, mFightSpirit.mFightSpiritType != FightSpiritType.FST_Exp);

        switch (mFightSpirit.mFightSpiritType)
        {
            case FightSpiritType.FST_Exp:
                {
                    // Exp spirits show as their attribute the experience they give when eaten, and
                    // the preview bar gets 0 as both the preview level and the added experience.
                    attrItem.SetData(ModuleUtility.GetFightSpiritAttName(fightSpirit.mFightSpiritType), mFightSpirit.GetEatCanGiveExp().ToString(), true,
                        CardUtil.GetFightSpiritAttIconName(fightSpirit.mFightSpiritType));
                    descLabel.text = string.Empty;
                    previewItem.SetData(mFightSpirit.mLevel, 0, mFightSpirit.mExp, 0, mFightSpirit.GetLevelUpgradeExp());
                }
                break;
            default:
                {
                    freshViewData();
                }
                break;
        }

        // Runs after either branch has filled attrItem and copies its value with plus signs
        // removed, so "+120" becomes "120".
        attrItemTop.SetData(ModuleUtility.GetFightSpiritAttName(fightSpirit.mFightSpiritType), attrItem.valueString.Replace("+", string.Empty), true,
           CardUtil.GetFightSpiritAttIconName(fightSpirit.mFightSpiritType));
    }

    private void freshViewData()
    {
        if (mFightSpirit == null)
        {
            return;
        }

        int preViewLevel = 0;
        int addExp = 0;
        // If no preview handler is assigned, the preview, attribute and description keep what they
        // showed before.
        if (onGetPreViewInfoHandler != null)
        {
            var list = onGetPreViewInfoHandler(mFightSpirit, out addExp, out preViewLevel);
            previewItem.SetData(mFightSpirit.mLevel, preViewLevel, mFightSpirit.mExp, addExp, mFightSpirit.GetLevelUpgradeExp());

            // The attribute row is hidden when the preview list is empty.
            NGUITools.SetActive(attrItem.gameObject, list.Count != 0);
            if (list.Count > 0 && mFightSpirit.GetFightSpiritCurShowAttrInfo().Count > 0)
            {
                // The name and icon come from the first type in the preview list, but the value is
                // the spirit's own first current attribute.
                attrItem.SetData(ModuleUtility.GetGeneralEffectNameShowStr(list[0].mAttrType)
               , " " + ModuleUtility.GetGeneralEffectValueShowStr(list[0].mAttrType, mFightSpirit.GetFightSpiritCurShowAttrInfo()[0].mAddValue, false), true,
                   CardUtil.GetAttriButeItemIcon(list[0].mAttrType));
            }

            var needOneLevelAttrInfo = onGetOneLevelPreviewInfoHandler(mFightSpirit);
          
            var tmp = needOneLevelAttrInfo[0];
            // The added value is cast to int, so 12.7 shows as 12.
            descLabel.text = string.Format(LanguageMgr.languageData.fightSpBag_AddAttInfo, 
                                           ModuleUtility.GetGeneralEffectNameShowStr(tmp.mAttrType),(int)tmp.mAddValue);
        }
    }
}
