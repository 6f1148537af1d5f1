/*
 * Controls the sale screen for general cards. Opening wires the window's buttons, menu and card
 * callbacks plus the generals module's sell callback, and OnCloseView removes the same handlers.
 * FreshData reloads the sellable cards, sorts them and filters them by menu category into
 * dataSource for the window. selectGeneralsList holds the cards marked for sale across category
 * changes, and their selling prices sum to the shown total. Confirm sends the marked list, and a
 * success callback clears the marks and reloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class SaleBagController : GameUIController
{
    private List<GeneralsCard> cards;
    /// <summary>
    /// Category applied to the menu in OnOpenView.
    /// </summary>
    private int mSelectIndex;
    public int selectIndex
    {
        set
        {
            mSelectIndex = value;
        }
    }
    private ArrayList dataSource;
    private GeneralsCard selectCard;
    /// <summary>
    /// Cards marked for sale, in tap order; selectCard is only the card tapped last.
    /// </summary>
    private List<GeneralsCard> selectGeneralsList = new List<GeneralsCard>();

    protected override void OnOpenView()
    {
        ShowMenu(true, false, true, CloseThis);
        var window = GameView<SaleBagWindow>();
        EventDelegate.Set(window.confirmBt.onClick, ConfirmSaleItem);
        EventDelegate.Set(window.selectByStarBt.onClick, SelectByStarHandler);
        GetGameModule<IGenerals>().mSellGeneralsCardUICb = SellGeneralsCardCallBack;
        window.menuComp.selectIndex = mSelectIndex;
        window.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        window.onSelectGeneralsCardHandler = OnSelectGeneralsCardHandler;
        window.onOpenGeneralCardNormalInfoHandler = OnClickItemHeadHandler;
        FreshData();
    }
    void FreshData()
    {
        var window = GameView<SaleBagWindow>();
        cards = GetGameModule<IGenerals>().GetGenerals();
        // DeleAllUnSaleCard reads the cards field, so the fetch above must come first.
        cards = DeleAllUnSaleCard();
        cards.Sort(new GeneralsComparer(false));
        ChangeItemCategory(window.menuComp.selectIndex, cards);
        window.SetSelected(selectGeneralsList, selectCard, GetTotalPrice());
    }

    private void SelectByStarHandler()
    {
        SelectCardByStarController crl = GetController<SelectCardByStarController>(GameViewTag.selectByStar);
        crl.selectTypeState = SelectCardByStarController.SelectTypeState.general;
        crl.operationTypeState = SelectCardByStarController.OperationTypeState.sell;
        // Replaces the current marks with every card in the unfiltered list whose star was chosen,
        // up to 50 cards, whatever category is showing.
        crl.onSelectCardByStarCallHander = (List<int> selectStarList) =>
        {
            selectGeneralsList.Clear();
            int length = cards.Count;
            GeneralsCard card;
            for (int i = 0; i < length; i++)
            {
                card = cards[i];
                if (selectStarList.Contains(card.mStar) && !selectGeneralsList.Contains(card) && selectGeneralsList.Count < 50)
                {
                    selectGeneralsList.Add(card);
                }
            }
            var saleWin = GameView<SaleBagWindow>();
            saleWin.SetSelected(selectGeneralsList, selectCard, GetTotalPrice());
            saleWin.SetConfirmBt(!(selectGeneralsList.Count == 0));
        };
        crl.SetViewActive(true);
    }

    private List<GeneralsCard> DeleAllUnSaleCard()
    {
        List<GeneralsCard> list = new List<GeneralsCard>();
        int count;
        count = cards.Count;
        // Keeps cards with no grid slot, no partner slot and the sell flag set; walking backwards
        // reverses the order before the sort in FreshData.
        for (int i = count - 1; i >= 0; i--)
        {
            if (cards[i].mGridIndex < 0 && cards[i].mCanSell && cards[i].mPartnerIndex<0)
            {
                list.Add(cards[i]);
            }
        }
        return list;
    }
    private void SellGeneralsCardCallBack(int retCode)
    {
        // A code of 0 is success. The tip uses the count and price before the marks are cleared,
        // so this order matters.
        if (retCode == 0)
        {
            LogWrapper.LogInfo("出售成功！");
            ShowMessageTip(string.Format(LanguageMgr.languageData.salegeneralBag_saleResultTip, " <font name='Arial'>" + selectGeneralsList.Count + "</font> " , " <img name='moneyIcon'></img> <font name='Arial'>" + GetTotalPrice() + "</font>"));
            selectCard = null;
            selectGeneralsList.Clear();
            FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }
    void CloseThis()
    {
        // Returns to the bag view and drops the marks, so the next open starts empty.
        GetController<BagController>(GameViewTag.bag).SetViewActive(true);
        SetViewActive(false);
        selectCard = null;
        selectGeneralsList.Clear();
    }

    void ConfirmSaleItem()
    {
        // With nothing marked, only a prompt shows and no request is sent.
        if (selectGeneralsList.Count == 0)
        {
            MessageBox(string.Empty, LanguageMgr.languageData.salegeneralBag_selectTip, CloseMessageBox);
            return;
        }
        this.GetGameModule<IGenerals>().SendSellGeneralsRequest(selectGeneralsList);
    }

    protected override void OnCloseView()
    {
        var window = GameView<SaleBagWindow>();
        EventDelegate.Remove(window.confirmBt.onClick, ConfirmSaleItem);
        EventDelegate.Remove(window.selectByStarBt.onClick, SelectByStarHandler);
        GetGameModule<IGenerals>().mSellGeneralsCardUICb -= SellGeneralsCardCallBack;
        window.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        window.onSelectGeneralsCardHandler -= OnSelectGeneralsCardHandler;
        window.onOpenGeneralCardNormalInfoHandler -= OnClickItemHeadHandler;
    }
    private void ChangeItemCategory(int categoryIndex, List<GeneralsCard> cards)
    {
        // Category 0 is all cards, 1 front-position cards and 2 back-position cards; any other
        // index keeps the previous dataSource.
        switch (categoryIndex)
        {
            case 0:
                dataSource = new ArrayList(cards);
                break;
            case 1:
                dataSource = new ArrayList();
                foreach (GeneralsCard item in cards)
                {
                    if (item.mPos == GeneralPositionType.GPT_Front)
                    {
                        dataSource.Add(item);
                    }
                }
                break;
            case 2:
                dataSource = new ArrayList();
                foreach (GeneralsCard item in cards)
                {
                    if (item.mPos == GeneralPositionType.GPT_Back)
                    {
                        dataSource.Add(item);
                    }
                }
                break;
        }
        FilterAndSetData();
    }
    private void FilterAndSetData()
    {
        // Clears the last tapped card but keeps the marks, so marked cards in other categories
        // still count toward the total.
        selectCard = null;
        SaleBagWindow window = GameView<SaleBagWindow>();
        window.SetData(dataSource, selectCard);
        window.SetSelected(selectGeneralsList, selectCard, GetTotalPrice());
        window.SetConfirmBt(!(selectGeneralsList.Count == 0));
    }
    private int GetTotalPrice()
    {
        int price = 0;
        int length = selectGeneralsList.Count;
        for (int i = 0; i < length; i++)
        {
            price += selectGeneralsList[i].mSellingPrice;
        }
        return price;
    }

    private void OnSelectGeneralsCardHandler( GeneralsCard c)
    {
        selectCard = c;
        if (selectGeneralsList.IndexOf(c) != -1)
        {
            selectGeneralsList.Remove(c);
        }
        else
        {
            selectGeneralsList.Add(c);
        }
        // Example: with 50 marked, a 51st tap adds and then removes the card and shows the limit
        // tip; removing a card never reaches this branch.
        if (selectGeneralsList.Count > SaleBagWindow.MAX_SELECT_SALE_COUNT)
        {
            selectGeneralsList.Remove(c);
            ShowMessageTip(string.Format(LanguageMgr.languageData.com_saleLimitNum, "<font name='Arial'>" + SaleBagWindow.MAX_SELECT_SALE_COUNT + "</font>"));
        }
        var window = GameView<SaleBagWindow>();
        window.SetSelected(selectGeneralsList, selectCard, GetTotalPrice());
        window.SetConfirmBt(!(selectGeneralsList.Count == 0));
    }

    void OnClickItemHeadHandler(GeneralsCard card)
    {
        var c = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        // Passes dataSource so the info view browses only the current category.
        c.SetShowList(dataSource, card, GeneralNormalInfoState.general);
        c.SetViewActive(true);
    }
    private void OnSelectItemHandler(int curItemIndex)
    {
        SaleBagWindow window = GameView<SaleBagWindow>();
        window.menuComp.selectIndex = curItemIndex;
        ChangeItemCategory(curItemIndex, cards);
    }

}
