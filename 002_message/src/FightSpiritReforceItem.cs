/*
 * Shows one main-card entry in the scroll list: the card art, owner name, quality, an experience
 * preview and the first attribute with its projected gain. The preview values come from callbacks
 * the owning window assigns. The change and unload buttons forward the entry's spirit to
 * onHandlerFightSpiritePosHandler with true or false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class FightSpiritReforceItem : UIDynamicScrollItem
{
    public UIPrefabPool cardItemPrefab;
    private GeneralBaseTallCardItem generalBaseTallCardItem;
    public CardExpPreviewItem previewItem;
    public UIButton changeBt;
    public UIButton unloadBt;
    public UILabel owerNameLabel;
    public UILabel quaLabel;
    public CardAttributeItem attrItemTop;
    public CardAttributeItem attrItem;
    public Vector3 AttriLeftPostion;
    public Vector3 AttriMidPostion;
    public UILabel addLabel;
    public UIRichText descLabel;
    public UIPrefabPool addEffect;
    private UIRenderQueue mNewRenderQueue;
    public UIWidget padWidget;
    private FightSpirit mFightSpirit;
    public OnGetPreViewInfoHandler onGetPreViewInfoHandler;
    public OnGetOneLevelPreviewInfoHandler onGetOneLevelPreviewInfoHandler;
    public OnHandlerFightSpiritePosHandler onHandlerFightSpiritePosHandler;
    private List<AttrShowAddValue> attrs;
    /// <summary>
    /// Levels gained by the preview: target level minus current level, so a current level of 12 and
    /// a target of 15 gives 3.
    /// </summary>
    private int updateLevelCount;
    private bool mCanHandlePos;

    public List<AttrShowAddValue> showAttrs { get { return attrs; } }

    public int upLevel { get { return updateLevelCount; } }

    /// <summary>
    /// The change and unload buttons appear only when position handling is enabled and the spirit
    /// has an owner.
    /// </summary>
    public bool canHandlePos { get { return mCanHandlePos && null != mFightSpirit.mOwner; } set { mCanHandlePos = value; } }

    public FightSpirit curFightSpirit { get { return mFightSpirit; } }

    /// <summary>
    /// Takes the spirit from the first element. An empty array returns early and leaves the
    /// previous spirit in place; the card widget is spawned once and then reused.
    /// </summary>
    public override void SetGameItemData(System.Collections.ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        if (itemArr.Count == 0)
        {
            return;
        }
        mFightSpirit = itemArr[0] as FightSpirit;
        if(null == generalBaseTallCardItem)
        {
            generalBaseTallCardItem = cardItemPrefab.SetSpawnCount<GeneralBaseTallCardItem>();
            generalBaseTallCardItem.isColliderItem = false;
            generalBaseTallCardItem.inScrollView = false;
        }
        generalBaseTallCardItem.cardState = GeneralBaseTallCardItem.CardState.fightSpirit;
        generalBaseTallCardItem.SetData(mFightSpirit, true, true);
        owerNameLabel.text = mFightSpirit.mOwner == null ? string.Empty : mFightSpirit.mOwner.mName;
        if (mFightSpirit.mOwner != null)
        {
            owerNameLabel.color = CardUtil.GetGeneralCardTextColor(mFightSpirit.mOwner.mQua);
        }
        NGUITools.SetActive(owerNameLabel.parent.gameObject, mFightSpirit.mOwner != null);
        quaLabel.text = mFightSpirit.mQua.ToString();
        NGUITools.SetActive(changeBt.gameObject, canHandlePos);
        NGUITools.SetActive(unloadBt.gameObject, canHandlePos);
        // EventDelegate.Set replaces earlier bindings, so refilling the item while scrolling does
        // not stack handlers.
        EventDelegate.Set(changeBt.onClick, OnChangeFightSpiritHandler);
        EventDelegate.Set(unloadBt.onClick, OnUnloadFightSpiritHandler);
        FreshViewData();
    }

    private void OnChangeFightSpiritHandler()
    {
        if (null != onHandlerFightSpiritePosHandler)
        {
            onHandlerFightSpiritePosHandler(mFightSpirit);
        }
    }

    private void OnUnloadFightSpiritHandler()
    {
        if (null != onHandlerFightSpiritePosHandler)
        {
            onHandlerFightSpiritePosHandler(mFightSpirit,false);
        }

    }

    public void FreshViewData()
    {
        // With no spirit assigned, nothing is refreshed, not even the top row.
        if (null == mFightSpirit)
        {
            return;
        }
        int canUpgradeLevel = 0;
        int addExp = 0;
        if (null != onGetPreViewInfoHandler)
        {
            // With no preview handler, only the top row below is refreshed, copying attrItem's
            // previous values.
            attrs = onGetPreViewInfoHandler(mFightSpirit, out addExp, out canUpgradeLevel);
            previewItem.SetData(mFightSpirit.mLevel, canUpgradeLevel, mFightSpirit.mExp, addExp, mFightSpirit.GetLevelUpgradeExp());
            NGUITools.SetActive(attrItem.gameObject, attrs.Count != 0);
            // The gain label is hidden when the preview handler returns no entries.
            NGUITools.SetActive(addLabel.gameObject, attrs.Count != 0 && attrs[0].mAddValue != 0f);
            updateLevelCount = canUpgradeLevel - mFightSpirit.mLevel;
            if (attrs.Count > 0 && mFightSpirit.GetFightSpiritCurShowAttrInfo().Count > 0)
            {
                // The row shows the current value of the first attribute. The gain goes to
                // addLabel truncated to int, so 12.7 becomes "+ 12".
                attrItem.SetData(ModuleUtility.GetGeneralEffectNameShowStr(attrs[0].mAttrType), " " + ModuleUtility.GetGeneralEffectValueShowStr(attrs[0].mAttrType, mFightSpirit.GetFightSpiritCurShowAttrInfo()[0].mAddValue, false), false, CardUtil.GetAttriButeItemIcon(attrs[0].mAttrType));
                addLabel.text = "+ " + (int)attrs[0].mAddValue;
            }
            // The per-level description uses the first entry of the one-level preview.
            List<AttrShowAddValue> descAttrs = onGetOneLevelPreviewInfoHandler(mFightSpirit);
            AttrShowAddValue attri = descAttrs[0];
            descLabel.text = string.Format(LanguageMgr.languageData.fightSpBag_AddAttInfo, ModuleUtility.GetGeneralEffectNameShowStr(attri.mAttrType), (int)attri.mAddValue);
			attrsShowLayout();
        }
		// The top row repeats attrItem's name, value and icon with the plus signs removed.
		attrItemTop.SetData(attrItem.nameString, attrItem.valueString.Replace("+", string.Empty), true, attrItem.iconName);
    }

	/// <summary>
	/// When the gain label is hidden, the attribute row moves to the middle position; otherwise it
	/// moves to the left position.
	/// </summary>
	private void attrsShowLayout()
	{
		ShowAddSign(addLabel.isVisible);
		attrItem.gameObject.transform.parent.localPosition = !addLabel.isVisible ? AttriMidPostion : AttriLeftPostion;
	}

    /// <summary>
    /// When showing, this spawns the effect and sets its render order to front relative to
    /// padWidget. Hiding has an effect only after an effect has been created once.
    /// </summary>
    private void ShowAddSign(bool isShow)
    {
        if (isShow)
        {
            Transform go = addEffect.SetSpawnCount<Transform>();
            NGUITools.AddMissingComponent<UIEffectProcesser>(go.gameObject);
            mNewRenderQueue = NGUITools.AddMissingComponent<UIRenderQueue>(go.gameObject);
            mNewRenderQueue.mRenderType = UIRenderQueue.RenderType.front;
            mNewRenderQueue.padWidget = padWidget;
        }
        if(null != mNewRenderQueue)
        {
           NGUITools.SetActive(addEffect.gameObject, isShow);
        }
    }
    public delegate List<AttrShowAddValue> OnGetOneLevelPreviewInfoHandler(FightSpirit fightSpirit);
    public delegate List<AttrShowAddValue> OnGetPreViewInfoHandler(FightSpirit fightSpirit, out int addExp, out int can_upgrade_level);
    public delegate void OnHandlerFightSpiritePosHandler(FightSpirit fightSpirit,bool change = true);
}
