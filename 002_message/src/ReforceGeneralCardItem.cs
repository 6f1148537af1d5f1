/*
 * Shows one general card as a scroll page with two upgrade modes: menu index 0 feeds selected
 * cards for experience, and index 1 spends soul. The host supplies all data through the delegate
 * fields: preview handlers return attribute gains, costs and target levels,
 * onGetSelectGeneralCardsHandler returns the material cards, and onSendReforceHandler receives
 * upgrade requests. SetGameItemData binds a card and wires the buttons once. It then calls
 * FreshSelectItems, which rebuilds the material holes and calls FreshMenu and FreshData to toggle
 * mode widgets and redraw previews. PlayAvatarAnimation can then tween the power label up from
 * lastPower.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class ReforceGeneralCardItem : UIDynamicScrollItem
{
    public delegate void OnAddGeneralSelfHandler();
    public delegate List<AttrShowAddValue> OnGetCardPreViewInfoHandler(GeneralsCard card, List<GeneralsCard> viceCards, out int add_exp, out int need_money, out int can_upgrade_level);
    public delegate List<GeneralsCard> OnGetSelectGeneralCardsHandler(GeneralsCard card);
    public delegate List<AttrShowAddValue> OnGetSoulPreViewInfoHandler(GeneralsCard card, out int need_soul, out int total_soul, out int need_money, out int can_upgrade_count);
    public delegate void OnSelectMenuHandler(int index);
    public delegate void OnSendReforceHandler(GeneralsCard card, GeneralsAddExpType type, int count);

    public UILabel powerLabel;
    public GeneralCardShowPropInfoItem showPropInfoItem;
    public CardExpPreviewItem cardExpPreviewItem;
    public UIRichText soulDes;
    public UISprite isInBattle;
    public UITexture avatarTexture;
    public CardModelContainer renderInfoItem;

    public UISelectOneComp menuBt;
    public UIButton reforceTenBt;
    public UIButton reforceOneBt;
    public UIButton addSelfBt;

    public GameObject[] soulObjs;
    public GameObject[] cardObjs;
    public UIGridPlusComp bottomGrid;
    public UIPrefabPool selectCardsPool;
    /// <summary>
    /// FreshSelectItems always resizes this to six holes, and holes beyond the selected cards get
    /// null data.
    /// </summary>
    private List<SelectGeneralHoleItem> selectHoleItems = new List<SelectGeneralHoleItem>();

    public UIGridPlusComp gridPlus;


    public UILabel expValueText;
    public UILabel expTitle;
    public UILabel moneyTitle;
    public GameResourceItem moneyResItem;

    public UILabel tipMaxLabel;
    private List<AttrShowAddValue> attrs;
    private int willUpLevel;
    /// <summary>
    /// Attribute gains from the last FreshData run; null when the active preview handler is unset.
    /// </summary>
    public List<AttrShowAddValue> showAttrs { get { return attrs; } }
    /// <summary>
    /// Levels the pending upgrade would gain, set by FreshData or by a click on the ten-button.
    /// </summary>
    public int upLevel { get { return willUpLevel; } }

    public SelectGeneralHoleItem.OnSelectGeneralCardHandler onSelectGeneralCardHandler;
    public SelectGeneralHoleItem.OnRemoveGeneralCardHandler onRemoveGeneralCardHandler;


    /// <summary>
    /// Mode used by FreshSelectItems; it changes only through menuSelectIndex, not when the menu is
    /// tapped.
    /// </summary>
    private int mMenuSelectIndex = 1;
    /// <summary>
    /// Power captured just before an upgrade request is sent; reset to 0 on each SetGameItemData.
    /// </summary>
    public int lastPower = 0;
    public UIEffectPrefabSpawn avaEffect;
    public UIEffectPrefabSpawn effect;

    private List<GeneralsCard> mSelectGeneralCards;
    private int mRealResValue;
    /// <summary>
    /// Owned amount of the cost resource, shown against the required coin by moneyResItem.
    /// </summary>
    public int realResValue
    {
        set
        {
            mRealResValue = value;
        }
    }
    public int menuSelectIndex
    {
        set
        {
            mMenuSelectIndex = value;
        }
    }
    private GeneralsCard mGeneralsCard;
    public GeneralsCard CurGeneralsCard
    {
        get
        {
            return mGeneralsCard;
        }
    }
    public OnGetCardPreViewInfoHandler onGetCardPreViewInfoHandler;
    public OnGetSoulPreViewInfoHandler onGetSoulPreViewInfoHandler;
    public OnGetSelectGeneralCardsHandler onGetSelectGeneralCardsHandler;
    public OnSelectMenuHandler onSelectMenuHandler;
    public OnSendReforceHandler onSendReforceHandler;
    public OnAddGeneralSelfHandler onAddGeneralSelfHandler;

    private UIGestureDirection[] gesDirections;
    /// <summary>
    /// Guards the one-time wiring of the menu, buttons and gesture handlers; later calls only
    /// rebind the card.
    /// </summary>
    private bool init = false;
    public override void SetGameItemData(ArrayList itemArr)
    {
        base.SetGameItemData(itemArr);
        // An empty array leaves the previous card and the UI in place.
        if (itemArr.Count == 0)
        {
            return;
        }
        mGeneralsCard = itemArr[0] as GeneralsCard;
        menuBt.selectIndex = mMenuSelectIndex;
        NGUITools.SetActive(avaEffect.gameObject, false);
        // The lambdas below read mGeneralsCard when they fire, so they act on whichever card was
        // bound last.
        if (!init)
        {
            menuBt.onSeletItemTriggerHandler = (index) =>
            {
                if (onSelectMenuHandler != null)
                {
                    onSelectMenuHandler(index);
                }
                // Redraws with the tapped index while mMenuSelectIndex keeps its old value.
                FreshMenu(index);
                FreshData(menuBt.selectIndex, mGeneralsCard);
            };
            EventDelegate.Set(reforceOneBt.onClick, () =>
            {
                lastPower = mGeneralsCard.GetPower();
                if (onSendReforceHandler != null)
                {
                    // Menu 0 sends GAET_Card and any other index sends GAET_Soul, always with a
                    // count of 1.
                    onSendReforceHandler(mGeneralsCard, menuBt.selectIndex == 0 ? GeneralsAddExpType.GAET_Card : GeneralsAddExpType.GAET_Soul, 1);
                }
            });
            EventDelegate.Set(reforceTenBt.onClick, () =>
            {
                lastPower = mGeneralsCard.GetPower();
                // Example: limit 60 and level 57 give 3, so willUpLevel is 3; level 50 gives 10,
                // capped to 5. The request always uses GAET_Soul with count 5, whatever the menu.
                int maxLevelCanReforce = mGeneralsCard.GetLimitLevel() - mGeneralsCard.mLevel;
                willUpLevel = maxLevelCanReforce <= 5 ? maxLevelCanReforce : 5;
                if (onSendReforceHandler != null)
                {
                    onSendReforceHandler(mGeneralsCard, GeneralsAddExpType.GAET_Soul, 5);
                }
            });
            EventDelegate.Set(addSelfBt.onClick, () =>
            {
                if (onAddGeneralSelfHandler != null)
                {
                    onAddGeneralSelfHandler();
                }
            });
            if (null == gesDirections)
            {
                gesDirections = GetComponentsInChildren<UIGestureDirection>(true);
            }
            int length = gesDirections.Length;
            for (int i = 0; i < length; i++)
            {
                // Each gesture child forwards its direction to DragChangePage on the nearest
                // UISwipeComp above this item.
                gesDirections[i].showDirectionHandler = NGUITools.FindInParents<UISwipeComp>(transform).DragChangePage;
            }
            init = true;
        }
        lastPower = 0;
        SetAvatarData(mGeneralsCard);
        FreshSelectItems();
    }
    /// <summary>
    /// Card widgets show only for index 0 and soul widgets only for index 1. At the level limit
    /// both buttons are disabled and the max tip shows; this branch indexes cardObjs[0],
    /// cardObjs[1] and soulObjs[1], so both arrays need at least two entries. Below the limit with
    /// index 0, the one-time button and the exp and money rows need at least one selected card, so
    /// mSelectGeneralCards must already be filled by FreshSelectItems.
    /// </summary>
    private void FreshMenu(int index)
    {
        int length = cardObjs.Length;
        for (int i = 0; i < length; i++)
        {
            NGUITools.SetActive(cardObjs[i], index == 0);
        }
        length = soulObjs.Length;
        for (int i = 0; i < length; i++)
        {
            NGUITools.SetActive(soulObjs[i], index == 1);
        }
        // Repositions the bottom grid after the widgets above were toggled.
        bottomGrid.repositionNow = true;
        int maxLevel = mGeneralsCard.GetLimitLevel();
        int curLevel = mGeneralsCard.mLevel;
        if (curLevel >= maxLevel)
        {
            reforceOneBt.isEnabled = false;
            reforceTenBt.isEnabled = false;
            NGUITools.SetActive(expTitle.transform.parent.gameObject, false);
            NGUITools.SetActive(moneyTitle.transform.parent.gameObject, false);
            NGUITools.SetActive(tipMaxLabel.gameObject, true);
            NGUITools.SetActive(cardObjs[0], false);
            NGUITools.SetActive(cardObjs[1], false);
            NGUITools.SetActive(soulObjs[1], false);
        }
        else
        {
            NGUITools.SetActive(tipMaxLabel.gameObject, false);
            reforceTenBt.isEnabled = true;
            reforceOneBt.isEnabled = ((index == 0) && mSelectGeneralCards.Count > 0) || (index == 1);
            NGUITools.SetActive(expTitle.transform.parent.gameObject, (index == 0 && mSelectGeneralCards.Count > 0) || index == 1);
            NGUITools.SetActive(moneyTitle.transform.parent.gameObject, (index == 0 && mSelectGeneralCards.Count > 0) || index == 1);
        }
    }


    private void SetAvatarData(GeneralsCard mGeneralsCard)
    {
        powerLabel.text = UIUtil.GetBitmapNumberWithPrefix(mGeneralsCard.GetPower(), "y");
        isInBattle.spriteName = "chuzhan_icon";
        NGUITools.SetActive(isInBattle.gameObject, false);
        // The battle marker shows when the card sits in a grid slot above 0 or has a partner index
        // of 0 or more, and the partner sprite replaces the default one.
        if (mGeneralsCard.mGridIndex > 0
            || mGeneralsCard.mPartnerIndex >= 0)
        {
            NGUITools.SetActive(isInBattle.gameObject, true);
            if (mGeneralsCard.mPartnerIndex >= 0)
            {
                isInBattle.spriteName = "xiaohuoban";
            }
        }
        renderInfoItem.SetData(mGeneralsCard.mAppearanceData, true);

        // When the object's name contains "1" after its first character, the model is moved to y
        // 2000.
        if (gameObject.name.IndexOf("1") > 0)
        {
            renderInfoItem.transform.localPosition = new Vector3(0,2000);
        }
    }

    /// <summary>
    /// Schedules the model's next click animation after 0.5 seconds and restarts avaEffect. When
    /// lastPower is nonzero and differs from the current power, the label counts from lastPower to
    /// the new value over 0.5 seconds, for example 1200 up to 1350, and effect restarts when the
    /// count ends. A lastPower of 0 skips the count.
    /// </summary>
    public void PlayAvatarAnimation(int lastPower)
    {
        Invoke("PlayNextClickAnimation", 0.5f);
        int power = mGeneralsCard.GetPower();
        if (lastPower != 0 && lastPower != power)
        {
            var tweenValue = UITweenValue.Begin(gameObject, 0.5f, lastPower, power, (float value) =>
            {
                powerLabel.text = UIUtil.GetBitmapNumberWithPrefix((int)value, "y");
            });
            EventDelegate.Set(tweenValue.onFinished, () =>
            {
                // Turning the effect off and on again restarts it even if it was already active.
                NGUITools.SetActive(effect.gameObject, false);
                NGUITools.SetActive(effect.gameObject, true);
            });
        }
        lastPower = power;
        ShowAvatarEffect();
    }
    private void ShowAvatarEffect()
    {
        NGUITools.SetActive(avaEffect.gameObject, false);
        NGUITools.SetActive(avaEffect.gameObject, true);
    }
    private void PlayNextClickAnimation()
    {
        renderInfoItem.PlayNextClickAnimation();
    }
    /// <summary>
    /// Redraws exp, cost, level preview and attribute gains for the given mode from the host's
    /// preview handler. With no handler the outputs stay 0 and attrs stays null, so the attribute
    /// panel keeps its previous values.
    /// </summary>
    private void FreshData(int index, GeneralsCard mGeneralsCard)
    {
        attrs = null;
        int requireCoin = 0;
        switch (index)
        {
            case 0:
                int addExp = 0;
                int needMoney = 0;
                int upgradeLevel = 0;
                if (onGetCardPreViewInfoHandler != null)
                {
                    attrs = onGetCardPreViewInfoHandler(mGeneralsCard, mSelectGeneralCards, out addExp, out needMoney, out upgradeLevel);
                }
                // Example: addExp 250 shows "+250", and zero or negative shows "0".
                expValueText.text = addExp <= 0 ? "0" : "+" + addExp.ToString();
                requireCoin = needMoney;
                moneyResItem.SetData(requireCoin, mRealResValue);
                cardExpPreviewItem.SetData(mGeneralsCard.mLevel, upgradeLevel, mGeneralsCard.mExp, addExp, mGeneralsCard.GetLevelUpgradeExp());
                // upgradeLevel is a target level, so level 10 with upgradeLevel 13 gives
                // willUpLevel 3.
                willUpLevel = upgradeLevel - mGeneralsCard.mLevel;
                break;
            case 1:
                int needAdds = 0;
                int totalAdds = 0;
                int advUpgraadeLevel = 0;
                if (onGetSoulPreViewInfoHandler != null)
                {
                    attrs = onGetSoulPreViewInfoHandler(mGeneralsCard, out needAdds, out totalAdds, out requireCoin, out advUpgraadeLevel);
                }
                expValueText.text = needAdds <= 0 ? "0" : "+" + needAdds.ToString();
                // Placeholders: {0} is the needed soul, {1} the owned soul, and {2} the red colour
                // attribute from ResColor when the owned amount is below the need, for example
                // need 30 and own 20.
                soulDes.text = string.Format(LanguageMgr.languageData.general_reforceNexeLevel + "<img name='soulIcon'></img><font name='Arial'>{0}</font>（" + LanguageMgr.languageData.general_reforceNowHave + "<img name='soulIcon'></img><font name='Arial' {2}>{1}</font>）",
                          needAdds, totalAdds, ResColor(totalAdds, needAdds));
                moneyResItem.SetData(requireCoin, mRealResValue);
                // The handler's level value is replaced: soul mode previews one level below the
                // limit and 0 at the limit.
                advUpgraadeLevel = mGeneralsCard.mLevel < mGeneralsCard.GetLimitLevel() ? 1 : 0;
                cardExpPreviewItem.SetData(mGeneralsCard.mLevel, mGeneralsCard.mLevel + advUpgraadeLevel, mGeneralsCard.mExp, totalAdds, mGeneralsCard.GetLevelUpgradeExp());
                willUpLevel = advUpgraadeLevel;
                break;
        }
        if (null == attrs)
        {
            return;
        }
        // Reads the gains for HP, physical defence, attack and magic defence from attrs by effect
        // type.
        showPropInfoItem.SetData(mGeneralsCard, 0, 0,
           (int)attrs.Find((AttrShowAddValue p) => { return p.mAttrType == GeneralsEffectType.GET_AddHp; }).mAddValue,
           (int)attrs.Find((AttrShowAddValue p) => { return p.mAttrType == GeneralsEffectType.GET_AddPhyDef; }).mAddValue,
           (int)attrs.Find((AttrShowAddValue p) => { return p.mAttrType == GeneralsEffectType.GET_AddAttack; }).mAddValue,
           (int)attrs.Find((AttrShowAddValue p) => { return p.mAttrType == GeneralsEffectType.GET_AddMagicDef; }).mAddValue, 0, true);
        int curLevel = mGeneralsCard.mLevel;
        int maxleve = mGeneralsCard.GetLimitLevel();
        // At the level limit the gains just drawn are overwritten with zeros.
        if (curLevel >= maxleve)
        {
            showPropInfoItem.SetData(mGeneralsCard, 0, 0, 0, 0, 0, 0, 0, true);
        }
    }

    private string ResColor(int reaValue, int needValue)
    {
        // Empty when the owned amount meets the need, so the owned number keeps its default
        // colour.
        return (needValue <= reaValue) ? string.Empty : "color='#FF0000'";
    }
    /// <summary>
    /// Stores the new owned amount and redraws the whole page so costs are recoloured.
    /// </summary>
    public void FreshItemCoin(int coin)
    {
        mRealResValue = coin;
        FreshSelectItems();
    }

    public void FreshSelectItems()
    {
        // Reapplies the stored mode to the menu before anything is drawn.
        menuBt.selectIndex = mMenuSelectIndex;
        if (mGeneralsCard == null)
        {
            return;
        }

        if (mMenuSelectIndex == 0)
        {
            if (onGetSelectGeneralCardsHandler != null)
            {
                mSelectGeneralCards = onGetSelectGeneralCardsHandler(mGeneralsCard);
            }


            // Six holes are always shown; cards past the sixth are not drawn, and empty holes get
            // null.
            selectCardsPool.SetSpawnCount<SelectGeneralHoleItem>(6, ref selectHoleItems);
            int selectCount = mSelectGeneralCards.Count;
            for (int i = 0; i < 6; i++)
            {
                SelectGeneralHoleItem mGeneraHoleItem = selectHoleItems[i];
                if (i < selectCount)
                {
                    mGeneraHoleItem.SetData(mSelectGeneralCards[i]);
                }
                else
                {
                    mGeneraHoleItem.SetData(null);
                }
                // Hole handlers are reassigned on each refresh, so changes to the public handler
                // fields take effect here.
                mGeneraHoleItem.onSelectGeneralCardHandler = onSelectGeneralCardHandler;
                mGeneraHoleItem.onRemoveGeneralCardHandler = onRemoveGeneralCardHandler;
            }

            gridPlus.repositionNow = true;
        }
        FreshMenu(mMenuSelectIndex);
        FreshData(mMenuSelectIndex, mGeneralsCard);
    }

    /// <summary>
    /// Releases the avatar render texture when the item is destroyed; other texture types are left
    /// alone.
    /// </summary>
    void OnDestroy()
    {
        RenderTexture texture = (avatarTexture.mainTexture as RenderTexture);
        if (null != texture)
        {
            texture.Release();
        }
    }
}
