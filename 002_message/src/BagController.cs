/*
 * Shows the generals bag in two tabs: the player's general cards, and general chips split into
 * display stacks. Opening the view wires the buttons and view callbacks and subscribes to the item
 * module's compose result and the user module's capacity purchase result; closing undoes each of
 * these. Both lists are rebuilt from the modules on open and after each successful chip compose,
 * and OnSelectItemHandler then redraws the current tab from them. The selected card and chip
 * persist across redraws and fall back to the first entry when they are no longer in the rebuilt
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

/// <summary>
/// The generals bag: tab 0 lists the cards (those in the formation on top), tab 1 the general
/// chips, which compose into cards or show where they drop.
/// </summary>
public class BagController : GameUIController
{
    /// <summary>
    /// Tab shown: 1 means the chip tab, and any other value the card tab; set before opening to
    /// choose the starting tab.
    /// </summary>
    private int mSelectIndex;
    public int selectIndex { set { mSelectIndex = value; } }
    /// <summary>
    /// Called once by CloseThisView and then cleared, so a caller must set it again for each
    /// opening.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;

    private List<GeneralsCard> mCards;
    /// <summary>
    /// Holds PropItemVO entries, several per chip item when its count exceeds one stack.
    /// </summary>
    private ArrayList mChipsItems;
    private GeneralsCard mSelectCard;
    private PropItemVO mSelectCardChip;

    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, CloseThisView);

        BagWindow view = GameView<BagWindow>();
        EventDelegate.Set(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Set(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Set(view.infoButton.onClick, OnClickInfoButton);
        EventDelegate.Set(view.fallOrComposeButton.onClick, OnClickFallOrComposeButton);
        view.onSelectGeneralsCardHandler = OnSelectGeneralsCard;
        view.onSelectGeneralCardChipHandler = OnSelectGeneralCardChip;
        view.onOpenChipInfoHandler = OnOpenChipInfo;
        view.onGetGeneralChipByVoHandler = OnGetGeneralChipByVo;

        IItem itemModule = GetGameModule<IItem>();
        // Adds this handler to the module's callback chain; OnCloseView removes it with an equal
        // delegate (same target and method), so the view is not called after it closes.
        itemModule.mOnItemChipComposeCb = (OnItemChipComposeCb)Delegate.Combine(itemModule.mOnItemChipComposeCb, new OnItemChipComposeCb(OnItemChipComposeCb));
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Combine(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));

        // Both lists must be filled before OnSelectItemHandler, which reads mCards and
        // mChipsItems.
        FreshCards();
        FreshChips();
        view.OpenNewDotFlag(false, false);
        view.menuComp.selectIndex = mSelectIndex;
        view.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        OnSelectItemHandler(mSelectIndex);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        // Clears every card's new flag on close.
        CardUtil.ChangeAllCardToNotNew<GeneralsCard>(mCards);

        BagWindow view = GameView<BagWindow>();
        EventDelegate.Remove(view.saleBt.onClick, OpenSaleWindow);
        EventDelegate.Remove(view.mAddBtn.onClick, OnAddCapacity);
        EventDelegate.Remove(view.infoButton.onClick, OnClickInfoButton);
        EventDelegate.Remove(view.fallOrComposeButton.onClick, OnClickFallOrComposeButton);
        view.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;

        IItem itemModule = GetGameModule<IItem>();
        itemModule.mOnItemChipComposeCb = (OnItemChipComposeCb)Delegate.Remove(itemModule.mOnItemChipComposeCb, new OnItemChipComposeCb(OnItemChipComposeCb));
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnBuyPackageCapacityUICb = (OnBuyPackageCapacityCb)Delegate.Remove(userModule.mOnBuyPackageCapacityUICb, new OnBuyPackageCapacityCb(OnBuyPackageCapacityUICb));
    }

    public bool GetOpenDotFlag()
    {
        return GameView<BagWindow>().GetOpenDotFlag();
    }

    private void FreshCards()
    {
        // Sorts a copy, so the module's own list keeps its order.
        mCards = new List<GeneralsCard>(GetGameModule<IGenerals>().GetGenerals());
        mCards.Sort(new GeneralsComparer(true));
    }

    private void FreshChips()
    {
        List<Item> chips = GetGameModule<IItem>().GetItemListByType(ItemType.IT_GeneralsChip);
        mChipsItems = new ArrayList();
        for (int i = 0; i < chips.Count; i++)
        {
            Item item = chips[i];
            // Ceiling of mCount over the stack size, at least 1; e.g. mCount 25 with mOverCount 10
            // gives (25+9)/10 = 3 stacks, and mCount 0 still gives one stack.
            int forNum = Math.Max((item.mCount + item.mOverCount - 1) / item.mOverCount, 1);
            for (int j = 0; j < forNum; j++)
            {
                // Full stacks get mOverCount and the last gets the remainder: for 25 by 10 that is
                // 10, 10, then 25 - 2*10 = 5; for exactly 20 it is 10, 10.
                int count = j + 1 == forNum ? item.mCount - j * item.mOverCount : item.mOverCount;
                mChipsItems.Add(PropItemVOUtil.CreatPropItemVO(item as GeneralsItem, count, j));
            }
        }
        mChipsItems.Sort(new EquipChipComparer(true));
    }

    private void OnSelectItemHandler(int index)
    {
        mSelectIndex = index;
        BagWindow view = GameView<BagWindow>();
        List<GeneralsCard> inBattle = new List<GeneralsCard>();
        ArrayList unInBattle = new ArrayList();
        for (int i = 0; i < mCards.Count; i++)
        {
            // A non-negative grid index marks a card placed in the formation.
            if (mCards[i].mGridIndex >= 0)
            {
                inBattle.Add(mCards[i]);
            }
            else
            {
                unInBattle.Add(mCards[i]);
            }
        }
        // New-item dots for both card groups and for chip compose are refreshed whichever tab is
        // shown.
        view.FreshNewCardDotState(index, CardUtil.GetHasNewCard<GeneralsCard>(inBattle), CardUtil.GetHasNewCard<GeneralsCard>(GetUnInBattleCards(unInBattle)), CardUtil.GetHasNewChipCompose(mChipsItems));

        if (index == 1)
        {
            // Keeps the previous chip selection only if it is still in the list; otherwise the
            // first chip is selected, or null when there are no chips.
            if (mSelectCardChip == null || !mChipsItems.Contains(mSelectCardChip))
            {
                mSelectCardChip = mChipsItems.Count > 0 ? mChipsItems[0] as PropItemVO : null;
            }
            view.SetData(mChipsItems, mSelectCardChip);
            view.SetSaleButton(false);
        }
        else
        {
            if (mSelectCard == null || !mCards.Contains(mSelectCard))
            {
                mSelectCard = mCards.Count > 0 ? mCards[0] : null;
            }
            // Card count and capacity are passed for the capacity display.
            view.SetData(unInBattle, inBattle, mCards.Count, GetGameModule<IUser>().mUserInfo.mGeneralsPackageCapacity, mSelectCard, 0f);
            view.SetSaleButton(true);
        }
    }

    /// <summary>
    /// Converts the untyped list into the typed list that CardUtil.GetHasNewCard takes.
    /// </summary>
    private List<GeneralsCard> GetUnInBattleCards(ArrayList unInBattle)
    {
        List<GeneralsCard> list = new List<GeneralsCard>();
        for (int i = 0; i < unInBattle.Count; i++)
        {
            list.Add(unInBattle[i] as GeneralsCard);
        }
        return list;
    }

    private void OnSelectGeneralsCard(GeneralsCard card)
    {
        mSelectCard = card;
    }

    private void OnSelectGeneralCardChip(PropItemVO vo)
    {
        mSelectCardChip = vo;
    }

    private GeneralsCardVO OnGetGeneralChipByVo(PropItemVO vo)
    {
        IGenerals generalsModule = GetGameModule<IGenerals>();
        // The item template's mParam1 is used as the generals template id.
        int cardId = GetGameModule<IItem>().GetItemTemplate(vo.mTemplateId).mParam1;
        GeneralsTemplate template = generalsModule.GetGeneralsTemplate(cardId);
        if (template == null)
        {
            return null;
        }
        // Builds the card preview at the template's maximum level, carrying the chip stack's heap
        // index and counts.
        return GetController<CardLogicController>(GameViewTag.cardLogic).CreatGeneralsCardVO(template, generalsModule.GetGeneralsTemplateMaxLevel(template), vo.mHeapId, vo.mComposeCount, vo.mTotalCount, vo.mCount);
    }

    private void OnOpenChipInfo(PropItemVO vo)
    {
        GeneralNormalInfoController controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        controller.SetShowList(mChipsItems, vo);
        controller.SetViewActive(true);
    }

    private void OnClickInfoButton()
    {
        if (mSelectCard == null)
        {
            return;
        }
        // The bag hides while the card info view is open; that view gets the selection plus a copy
        // of the card list to page through.
        SetViewActive(false);
        BagCardInfoController controller = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
        controller.SetShowCardList(mSelectCard, new ArrayList(mCards));
        controller.SetViewActive(true);
    }

    private void OnClickFallOrComposeButton()
    {
        if (mSelectCardChip == null)
        {
            return;
        }
        BagWindow view = GameView<BagWindow>();
        switch (view.state)
        {
            case BagWindow.State.cardChipCompose:
                // A full bag stops the compose: BagLogicController handles the full-bag case and
                // no request is sent.
                if (mCards.Count >= GetGameModule<IUser>().mUserInfo.mGeneralsPackageCapacity)
                {
                    GetController<BagLogicController>(GameViewTag.bagLogic).HandleBagMaxCapactity(PackageType.PKG_GENERAL);
                    return;
                }
                // The result arrives in OnItemChipComposeCb.
                GetGameModule<IItem>().SendComposeItemChipRequest(ChipComposeType.CCT_GeneralChip, mSelectCardChip.mTemplateId);
                break;
            case BagWindow.State.cardChipFallInfo:
                GeneralFallInfoController controller = GetController<GeneralFallInfoController>(GameViewTag.generalFallInfo);
                controller.SetShowList(GetGameModule<IItem>().GetItemByTemplateId(mSelectCardChip.mTemplateId) as GeneralsItem, mSelectCardChip);
                controller.SetViewActive(true);
                break;
        }
    }

    private void OnItemChipComposeCb(int retCode, ChipComposeType type, int id)
    {
        // The item module's callback also reports other compose types, which this view ignores.
        if (type != ChipComposeType.CCT_GeneralChip)
        {
            return;
        }
        if (retCode == 0)
        {
            // On success, both lists are rebuilt so the new card and the reduced chips show, and
            // the current tab is redrawn.
            FreshCards();
            FreshChips();
            OnSelectItemHandler(mSelectIndex);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    private void OpenSaleWindow()
    {
        SetViewActive(false);
        SaleBagController controller = GetController<SaleBagController>(GameViewTag.saleGeneral);
        // The sale view opens on its first tab.
        controller.selectIndex = 0;
        controller.SetViewActive(true);
    }

    private void OnAddCapacity()
    {
        GetController<BagLogicController>(GameViewTag.bagLogic).ExpandPackageCapacity(PackageType.PKG_GENERAL);
    }

    private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        // Only a successful purchase for the generals bag updates the capacity shown.
        if (retCode == 0 && packageType == PackageType.PKG_GENERAL)
        {
            GameView<BagWindow>().SetBagCapacity(GetGameModule<IUser>().mUserInfo.mGeneralsPackageCapacity);
        }
    }

    private void CloseThisView()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            // Cleared so the handler runs only once.
            onCloseHandler = null;
        }
    }
}
