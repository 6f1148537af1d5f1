/*
 * Fills one page of the advance screen from the card at index 0 of the item data. The owner
 * supplies the data through delegates: the max level, the preview of added attributes and costs,
 * and the assist skill bonus. The required items from the preview are kept in mNeedItems and are
 * sent with the card when the advance button is pressed. At max level the page hides its
 * attributes and costs and disables the button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One page of the general advance screen: the card's next advance level, the attributes it adds,
/// the items, silver and level it needs, and the advance button. For an assist general the
/// skill bonus of the next level is shown as well.
/// </summary>
public class AdvenceGeneralCardItem : UIDynamicScrollItem
{
    public delegate void OnSendAdvenceHandler(GeneralsCard card, List<ItemWithNumVO> condItems);
    /// <summary>
    /// Returns the attributes the next level adds; the out values give the items, silver, player
    /// level and advance level it needs, and the player's silver.
    /// </summary>
    public delegate List<AttrShowAddValue> OnGetPreViewInfoHandler(GeneralsCard card, out List<ItemWithNumVO> needItemsVoList,
        out int needMoney, out int needLevel, out int advanceLevel, out int userMoney);
    public delegate int OnGetMaxAavancedLevelHandler(GeneralsCard card);
    public delegate CoupleNormalGeneralAttr GetNoramlAssistGeneralSkillAddParam(int advanceLevel, int qua, GeneralAssistType assistType);

    public UILabel nameLabel;
    public UILabel advanceLevelLabel;
    public UILabel needLevelLabel;
    public UILabel moneyLabel;
    public UILabel assistSkillLabel;
    public UIPrefabPool attrPool;
    public UIPrefabPool costPool;
    public UIGridPlusComp attrGrid;
    public UIGridPlusComp costGrid;
    public UIButton advanceBtn;
    public GameObject maxLevelObj;
    public Color lackColor = Color.red;
    public Color enoughColor = Color.white;

    public OnSendAdvenceHandler onSendAdvenceHandler;
    public OnGetPreViewInfoHandler onGetPreViewInfoHandler;
    public OnGetMaxAavancedLevelHandler onGetMaxAavancedLevelHandler;
    public GetNoramlAssistGeneralSkillAddParam getNoramlAssistGeneralSkillAddParam;
    public ItemWithNumItem.OnClickItem onClickItem;

    private GeneralsCard mCard;
    private List<ItemWithNumVO> mNeedItems = new List<ItemWithNumVO>();
    private List<AttributeItem> mAttrItems = new List<AttributeItem>();
    private List<ItemWithNumItem> mCostItems = new List<ItemWithNumItem>();

    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // A missing or non-card first element leaves every label as it was.
        mCard = itemArr.Count > 0 ? itemArr[0] as GeneralsCard : null;
        if (mCard == null)
        {
            return;
        }
        nameLabel.text = mCard.mName;

        // With no max-level handler the card never counts as maxed. Example: max 10 and level 10
        // disables the button and empties both pools.
        bool atMax = onGetMaxAavancedLevelHandler != null && mCard.mAdvancedLevel >= onGetMaxAavancedLevelHandler(mCard);
        NGUITools.SetActive(maxLevelObj, atMax);
        advanceBtn.isEnabled = !atMax;
        // With no preview handler the pools are emptied, but the button stays enabled when the
        // card is not at max.
        if (atMax || onGetPreViewInfoHandler == null)
        {
            attrPool.SetSpawnCount<AttributeItem>(0, ref mAttrItems);
            costPool.SetSpawnCount<ItemWithNumItem>(0, ref mCostItems);
            return;
        }

        int needMoney, needLevel, advanceLevel, userMoney;
        // mNeedItems is replaced by the handler's list, and OnClickAdvance later sends that list.
        List<AttrShowAddValue> addAttrs = onGetPreViewInfoHandler(mCard, out mNeedItems, out needMoney, out needLevel, out advanceLevel, out userMoney);
        advanceLevelLabel.text = "+" + advanceLevel;
        needLevelLabel.text = needLevel.ToString();
        // Colors mark a shortfall: card level 30 against a need of 40 shows lackColor.
        needLevelLabel.color = mCard.mLevel >= needLevel ? enoughColor : lackColor;
        moneyLabel.text = needMoney.ToString();
        moneyLabel.color = userMoney >= needMoney ? enoughColor : lackColor;

        attrPool.SetSpawnCount<AttributeItem>(addAttrs.Count, ref mAttrItems);
        for (int i = 0; i < addAttrs.Count; i++)
        {
            GeneralsEffectType type = addAttrs[i].mAttrType;
            // Type and value are stored on the item as well as shown as text.
            mAttrItems[i].AttrType = type;
            mAttrItems[i].AttrValue = addAttrs[i].mAddValue;
            mAttrItems[i].SetData(ModuleUtility.GetGeneralEffectNameShowStr(type), ModuleUtility.GetGeneralEffectValueShowStr(type, addAttrs[i].mAddValue, false));
        }
        costPool.SetSpawnCount<ItemWithNumItem>(mNeedItems.Count, ref mCostItems);
        for (int i = 0; i < mNeedItems.Count; i++)
        {
            mCostItems[i].onClickItemHander = onClickItem;
            mCostItems[i].SetData(mNeedItems[i]);
        }
        if (attrGrid != null)
        {
            attrGrid.repositionNow = true;
        }
        if (costGrid != null)
        {
            costGrid.repositionNow = true;
        }

        // Runs only after a preview, since it needs the next advance level.
        ShowAssistSkill(advanceLevel);
        // Set replaces earlier listeners, so refilling the page does not stack handlers.
        EventDelegate.Set(advanceBtn.onClick, OnClickAdvance);
    }

    private void ShowAssistSkill(int advanceLevel)
    {
        if (assistSkillLabel == null)
        {
            return;
        }
        // Only the two assist general types get a skill bonus; the label is hidden for all others.
        bool assist = mCard.mType == GeneralsType.GT_NormalAssist || mCard.mType == GeneralsType.GT_MonsterAssist;
        CoupleNormalGeneralAttr attr = null;
        if (assist && getNoramlAssistGeneralSkillAddParam != null)
        {
            GeneralAssistType assistType = mCard.mType == GeneralsType.GT_NormalAssist ? GeneralAssistType.GAT_Normal : GeneralAssistType.GAT_Monster;
            attr = getNoramlAssistGeneralSkillAddParam(advanceLevel, mCard.mQua, assistType);
        }
        NGUITools.SetActive(assistSkillLabel.gameObject, attr != null);
        if (attr != null)
        {
            // The bonus is a fraction shown as a whole percent: 0.155 gives "+16%".
            assistSkillLabel.text = "+" + Mathf.RoundToInt(attr.mSkillAddParam * 100f) + "%";
        }
    }

    private void OnClickAdvance()
    {
        if (mCard != null && onSendAdvenceHandler != null)
        {
            // Sends the items of the last preview together with the card.
            onSendAdvenceHandler(mCard, mNeedItems);
        }
    }
}
