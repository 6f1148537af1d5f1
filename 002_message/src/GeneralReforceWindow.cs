/*
 * Shows the main cards as swipeable pages in a dynamic container, passes the controller's
 * callbacks to that container and keeps the page buttons enabled in step with the swipe component.
 * SetData rebuilds everything and selects the page of the given card. GetShowAttrData reads result
 * data from the item showing a card, and ShowAnimationAtt and ShowAnimationAvatar play the level,
 * attribute and avatar effects. Dispose detaches two handlers from the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class GeneralReforceWindow : UIBasePane
{
    public GameAnimationShowAttr animationShowAttr;

    public UIRichText levelUpLabel;

    public DynamicReforceGeneralCardContainer dyscomp;
    public UISwipeComp swipComp;

    public UIButton leftPageBt;
    public UIButton rightPageBt;

    public UIButton roleBt;

    public delegate void OnChangePageDataHandler(GeneralsCard card);

    /// <summary>
    /// When the card is missing from dataSource it is appended to the caller's list and becomes the
    /// last page. For example, a main card pruned from a 4-card list is shown as page index 4.
    /// </summary>
    public void SetData(ArrayList dataSource, List<GeneralsCard> selectGeneralsCards, SelectGeneralHoleItem.OnRemoveGeneralCardHandler onRemoveGeneralCardHandler,
        SelectGeneralHoleItem.OnSelectGeneralCardHandler onSelectGeneralCardHandler,
        GeneralsCard mGeneralsCard, ReforceGeneralCardItem.OnGetCardPreViewInfoHandler onGetCardPreViewInfoHandler, ReforceGeneralCardItem.OnGetSoulPreViewInfoHandler onGetSoulPreViewInfoHandler,
        ReforceGeneralCardItem.OnSendReforceHandler onSendReforceHandler, ReforceGeneralCardItem.OnAddGeneralSelfHandler onAddGeneralSelfHandler, ReforceGeneralCardItem.OnGetSelectGeneralCardsHandler onGetSelectGeneralCardsHandler,
        OnChangePageDataHandler onChangePageDataHandler, ReforceGeneralCardItem.OnSelectMenuHandler onChangeMenuSelectHandler, int realResValue, int mMenuSelectIndex)
    {
        LogWrapper.LogInfo("mGeneralsCard " + mGeneralsCard.mLevel);
        int index = dataSource.IndexOf(mGeneralsCard);

        if (index == -1)
        {
            dataSource.Add(mGeneralsCard);

            index = dataSource.Count - 1;
        }

        // No page handler is attached while the container and swipe component are reset; the new
        // handler is attached at the end.
        swipComp.pcc.pageChangeHandler = null;

        dyscomp.menuSelectIndex = mMenuSelectIndex;

        dyscomp.onGetCardPreViewInfoHandler = onGetCardPreViewInfoHandler;
        dyscomp.onGetSoulPreViewInfoHandler = onGetSoulPreViewInfoHandler;

        dyscomp.onSelectGeneralCardHandler = onSelectGeneralCardHandler;
        dyscomp.onRemoveGeneralCardHandler = onRemoveGeneralCardHandler;
        dyscomp.onSendReforceHandler = onSendReforceHandler;
        dyscomp.onAddGeneralSelfHandler = onAddGeneralSelfHandler;
        dyscomp.onGetSelectGeneralCardsHandler = onGetSelectGeneralCardsHandler;

        dyscomp.onChangeMenuSelectHandler = onChangeMenuSelectHandler;
        dyscomp.realResValue = realResValue;
        dyscomp.SetGameItemData(dataSource);
        dyscomp.SetDragAmount(index, false);
        swipComp.Init();
        EventDelegate.Set(leftPageBt.onClick, () =>
        {
            swipComp.PageUp();
        });

        EventDelegate.Set(rightPageBt.onClick, () =>
        {
            swipComp.PageDown();
        });

        // Sets the initial button states; the page handler below keeps them current.
        rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
        // The first data entry of a page is taken as its card. The controller is told first, so
        // FreshSelectItems sees the changed card and the cleared selection.
        swipComp.pcc.pageChangeHandler = (curPageIndex, state) =>
        {
            rightPageBt.isEnabled = swipComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = swipComp.pcc.pageUpEnable;
            if (onChangePageDataHandler != null)
            {
                onChangePageDataHandler.Invoke(swipComp.pcc.GetPageData(curPageIndex)[0] as GeneralsCard);
            }
            FreshSelectItems();
        };
    }

    /// <summary>
    /// The display is reset first. The level-up line is added only when upLevel is nonzero, with
    /// upLevel filling the {0} slot between the rich-text gradient tags.
    /// </summary>
    public void ShowAnimationAtt(GeneralsCard curCard, List<AttrShowAddValue> attr, int upLevel)
    {
        animationShowAttr.Reset();

        if (upLevel != 0)
        {
            levelUpLabel.text = string.Format(LanguageMgr.languageData.general_reforceSucc + "<gradient topColor='#eafe51' bottomColor='#7fc629'>" + LanguageMgr.languageData.general_reforceUp + "</gradient><font name='Arial'>{0}</font><gradient topColor='#eafe51' bottomColor='#7fc629'>" + LanguageMgr.languageData.general_reforceLevel + "</gradient>", upLevel);

            animationShowAttr.AddOtherShow(levelUpLabel.transform, GameAnimationShowAttr.ShowInListPosition.back);
        }

        animationShowAttr.AddAttrShow(attr);
    }

    /// <summary>
    /// Matches items by card id, skips items with no card and animates only the first match.
    /// </summary>
    public void ShowAnimationAvatar(GeneralsCard curCard, int lastPower)
    {
        int max = dyscomp.dynamicItems.Length;
        for (int i = 0; i < max; i++)
        {
            ReforceGeneralCardItem item = dyscomp.dynamicItems[i] as ReforceGeneralCardItem;

            if (item.CurGeneralsCard != null && item.CurGeneralsCard.mId == curCard.mId)
            {
                item.PlayAvatarAnimation(lastPower);
                break;
            }
        }
    }

    /// <summary>
    /// When no item holds the card, both outs stay 0 and a new empty list is returned.
    /// </summary>
    public List<AttrShowAddValue> GetShowAttrData(GeneralsCard curCard, out int upLevel, out int lastPower)
    {
        upLevel = 0;
        lastPower = 0;
        int max = dyscomp.dynamicItems.Length;
        for (int i = 0; i < max; i++)
        {
            ReforceGeneralCardItem item = dyscomp.dynamicItems[i] as ReforceGeneralCardItem;

            if (item.CurGeneralsCard != null && item.CurGeneralsCard.mId == curCard.mId)
            {
                upLevel = item.upLevel;
                lastPower = item.lastPower;
                return item.showAttrs;
            }
        }

        return new List<AttrShowAddValue>();
    }

    public void FreshSelectItems()
    {
        dyscomp.FreshSelectItems();
    }

    public void FreshSelectItemsCoin(int coin)
    {
        dyscomp.FreshSelectItems(coin);
    }

    /// <summary>
    /// Only the remove and select handlers are detached from the container.
    /// </summary>
    public void Dispose(SelectGeneralHoleItem.OnRemoveGeneralCardHandler onRemoveGeneralCardHandler,
        SelectGeneralHoleItem.OnSelectGeneralCardHandler onSelectGeneralCardHandler,
        ReforceGeneralCardItem.OnGetCardPreViewInfoHandler onGetCardPreViewInfoHandler, ReforceGeneralCardItem.OnGetSoulPreViewInfoHandler onGetSoulPreViewInfoHandler,
        ReforceGeneralCardItem.OnSendReforceHandler onSendReforceHandler, ReforceGeneralCardItem.OnAddGeneralSelfHandler onAddGeneralSelfHandler, ReforceGeneralCardItem.OnGetSelectGeneralCardsHandler onGetSelectGeneralCardsHandler,
        OnChangePageDataHandler onChangePageDataHandler, ReforceGeneralCardItem.OnSelectMenuHandler onChangeMenuSelectHandler)
    {
        dyscomp.onRemoveGeneralCardHandler -= onRemoveGeneralCardHandler;
        dyscomp.onSelectGeneralCardHandler -= onSelectGeneralCardHandler;
    }
}
