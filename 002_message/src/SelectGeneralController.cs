/*
 * Runs a general picker that filters, sorts and splits the player's generals by tab, and returns
 * the clicked one through an OnSelectHandler callback. filterIdList, SetSelectIndex and
 * OnSelectCallBack are set before opening. OnOpenView sets the tab states, loads and filters the
 * cards once, and shows the starting tab. Switching tabs re-splits the same cached list. A click
 * or a menu close reports once and hides the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class SelectGeneralController : GameUIController
{
    public delegate void OnSelectHandler(GeneralsCard card);

    private OnSelectHandler mOnSelectHandler;

    private List<GeneralsCard> cards;

    //0,1,2
    private int mSelectIndex;
    /// <summary>
    /// When true, tabs other than the selected one are set to disable instead of normal.
    /// </summary>
    private bool mSelectWithDisableOther;
    private bool mDisableFirstTab;

    private ArrayList dataSource;

    private List<int> mFileterIdList;

    public List<int> filterIdList
    {
        set 
        {
            this.mFileterIdList = value;
        
        }
    }

	protected override void OnOpenView()
	{
        ShowMenu(true, CloseThis);
        SelectGeneralWindow win = GameView<SelectGeneralWindow>();
        win.menuComp.selectIndex = mSelectIndex;
        win.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        // Each tab is selected if it is the starting tab; otherwise it is disable or normal
        // depending on mSelectWithDisableOther.
        win.menuComp.selectItems[0].state = mSelectIndex == 0 ? UISelectItem.State.selected : (mSelectWithDisableOther ? UISelectItem.State.disable : UISelectItem.State.normal);
        win.menuComp.selectItems[1].state = mSelectIndex == 1 ? UISelectItem.State.selected : (mSelectWithDisableOther ? UISelectItem.State.disable : UISelectItem.State.normal);
        win.menuComp.selectItems[2].state = mSelectIndex == 2 ? UISelectItem.State.selected : (mSelectWithDisableOther ? UISelectItem.State.disable : UISelectItem.State.normal);
        // Applied after the three states, so it overrides tab 0 even when that is the selected
        // tab: SetSelectIndex(0, false, true) leaves tab 0 disabled.
        if (mDisableFirstTab)
        {
            win.menuComp.selectItems[0].state = UISelectItem.State.disable;
        }
		this.cards = GetGameModule<IGenerals>().GetGenerals();
        // FilterCard reads the cards field, so the field is assigned first; mFileterIdList must be
        // non-null because Contains is called on it.
        cards = FilterCard();
		cards.Sort (new GeneralsComparer(true,null));
        ChangeItemCategory(win.menuComp.selectIndex, cards);
	}

    private List<GeneralsCard> FilterCard() 
    {
        var tempCards = new List<GeneralsCard>();
        {
            int count = cards.Count;
            for (int i = 0; i < count; i++)
            {
                GeneralsCard card = cards[i];
                if (!this.mFileterIdList.Contains(card.mId))
                {
                    tempCards.Add(card);
                }
            }
        }
        return tempCards;
    }

    private void CloseThis()
    {
        if (mOnSelectHandler != null)
            mOnSelectHandler(null);
        // Cleared after reporting null, so a later item click reports nothing.
        mOnSelectHandler = null;
        SetViewActive(false);
    }

	protected override void OnCloseView()
	{
        SelectGeneralWindow win = GameView<SelectGeneralWindow>();
        // Detaches the tab handler and the list click handler from the window.
        win.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        win.Dispose(OnClickItemHandler);
	}

    /// <summary>
    /// 选择选项
    /// </summary>
    /// <param name="selectIndex"></param>
    public void SetSelectIndex(int selectIndex, bool selectWithDisableOther,bool disableFirstTab)
    {
        this.mSelectIndex = selectIndex;
        this.mSelectWithDisableOther = selectWithDisableOther;
        this.mDisableFirstTab = disableFirstTab;
    }

    private void ChangeItemCategory(int categoryIndex, List<GeneralsCard> cards)
    {
        // Index 0 keeps every card, 1 keeps only front-position cards, and 2 keeps only
        // back-position cards; any other index leaves the previous dataSource in place.
        switch (categoryIndex)
        {
            case 0:
                dataSource = new ArrayList(cards);
                break;
            case 1:
                dataSource = new ArrayList();
                foreach (GeneralsCard card in cards)
                {
                    if (card.mPos == GeneralPositionType.GPT_Front)
                    {
                        dataSource.Add(card);
                    }
                }
                break;
            case 2:
                dataSource = new ArrayList();
                foreach (GeneralsCard card in cards)
                {
                    if (card.mPos == GeneralPositionType.GPT_Back)
                    {
                        dataSource.Add(card);
                    }
                }
                break;
        }
        FilterAndSetData();
    }

    /// <summary>
    /// 筛选数据
    /// </summary>
    private void FilterAndSetData()
    {
        SelectGeneralWindow win = GameView<SelectGeneralWindow>();
        win.SetData(dataSource, OnClickItemHandler);
    }

    /// <summary>
    /// 单击武将头像
    /// </summary>
    /// <param name="c"></param>
    private void OnClickItemHandler(object c)
    {
        GeneralsCard card = c as GeneralsCard;
        if (mOnSelectHandler != null)
        {
            mOnSelectHandler(card);
            // Reports the card once; the view is hidden even when no callback was set.
            mOnSelectHandler = null;
        }
        SetViewActive(false);
    }

    /// <summary>
    /// 查看武将详情
    /// </summary>
    /// <param name="card"></param>
    private void OnClickItemHeadHandler(GeneralsCard card)
    {
        GeneralNormalInfoController controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        // Passes the current tab's list together with the clicked card.
        controller.SetShowList(dataSource, card, GeneralNormalInfoState.general);
        controller.SetViewActive(true);
    }

    private void OnSelectItemHandler(int curItemIndex)
    {
        SelectGeneralWindow win = GameView<SelectGeneralWindow>();
        win.menuComp.selectIndex = curItemIndex;
        // Re-splits the cached cards; generals are not reloaded or re-filtered when switching
        // tabs.
        ChangeItemCategory(curItemIndex, cards);
    }

    #region 属性
    /// <summary>
    /// 输出回调
    /// </summary>
    public OnSelectHandler OnSelectCallBack
    {
        set { mOnSelectHandler = value; }
    }
    #endregion
}
