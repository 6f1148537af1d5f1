/*
 * Runs the screen for picking cards to feed as experience. On open it wires window events.
 * FreshData then takes every card, drops those in the filter list, sorts them, moves
 * already-picked cards to the front and shows the category chosen in the menu. The setters must be
 * called before the view opens, because FreshData reads them. Picks are edited in a working copy
 * of the passed list, so backing out leaves the caller's list as it was; confirming hands the copy
 * to GeneralReforceController.
 */
using System.Collections.Generic;
using Logic;


/*==========================================
 *  选择吞噬卡牌
 *=========================================*/
public class SelectGeneralExpController : GameUIController
{
    /// <summary>
    /// Filtered, sorted cards that each category change re-filters from.
    /// </summary>
    private List<GeneralsCard> cards; //根据所选择的分类，把卡牌重新排序    

#region
    //选择数据相关
    private int mSelectIndex = 0;
    /// <summary>
    /// The current category's cards as shown in the window; also handed to the info view.
    /// </summary>
    private System.Collections.ArrayList dataSource;
    private List<GeneralsCard> mSelectGeneralsList;
    private List<GeneralsCard> mFileterGeneralsCardList;
    /// <summary>
    /// A new pick is allowed only while the pick count is below this.
    /// </summary>
    private int mLimitSelectCount;
    /// <summary>
    /// Picks stop once the summed exp reaches this; the last pick can overshoot it, because only
    /// the total before adding is checked.
    /// </summary>
    private int mLimitSelectMaxExp;
    /// <summary>
    /// Working copy of the picks, edited by clicks and handed on only on confirm.
    /// </summary>
    private List<GeneralsCard> mTempSelectGeneralsList;
    /// <summary>
    /// Last clicked card, shown in the model view; cleared on close.
    /// </summary>
    private GeneralsCard selectCard = null;
    public int selectIndex
    {
        set { mSelectIndex = value; }
    }

    public List<GeneralsCard> selectGeneralsList
    {
        set { mSelectGeneralsList = value; }
    }

    public List<GeneralsCard> fileterGeneralsCardList
    {
        set { mFileterGeneralsCardList = value; }
    }

    public int limitSelectCount
    {
        set { mLimitSelectCount = value; }
    }

    public int limitSelectExp
    {
        set { mLimitSelectMaxExp = value; }
    }

    #endregion
    protected override void OnOpenView()
    {
        CoverMask(true);
        ShowMenu(true, false, true, CloseThis, false, null);

        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        EventDelegate.Set(window.confirmBt.onClick, ConfirmSelectItem);
        window.menuComp.selectIndex = mSelectIndex;
        window.menuComp.onSeletItemTriggerHandler = OnSelectItemHandler;

        // Added here and removed in OnCloseView, so each open and close pair leaves no extra
        // subscription.
        window.onSelectGeneralsCardHandler += OnSelectGeneralsCardHandler;
        window.onOpenGeneralCardNormalInfoHandler += OnClickItemHeadHandler;
        FreshData();
    }

    private void FreshData()
    {
        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        cards = this.GetGameModule<IGenerals>().GetGenerals();
        // Uses the list fetched just above; the result skips filtered cards and comes out
        // reversed, which the sort below makes irrelevant.
        cards = DeleAllUnSelectCard();
        cards.Sort(new GeneralsComparer());

        //这里是用于筛选显示的，当成功筛选一个卡牌之后这里就需要重新把当前选择项的卡提到最前面
        mTempSelectGeneralsList = new List<GeneralsCard>();
        // Copies rather than aliases, so toggling picks does not change the list passed in.
        mTempSelectGeneralsList.AddRange(mSelectGeneralsList);
        // For example, sorted [A,B,C,D] with picks [C] becomes [C,A,B,D].
        cards = SortSelectGenerals(cards, mTempSelectGeneralsList);
        ChangeItemCategory(window.menuComp.selectIndex, cards);
        window.SetSelected(mTempSelectGeneralsList, selectCard, GetTotalExp(), isGayOther);
    }

    /// <summary>
    /// 这里是用于筛选显示的，当成功筛选一个卡牌之后这里就需要重新把当前选择项的卡提到最前面
    /// </summary>
    /// <param name="allCardList"></param>
    private List<GeneralsCard> SortSelectGenerals(List<GeneralsCard> allCardList, List<GeneralsCard> selCardList)
    {
        // Picks come first, in pick order, even if a pick is absent from allCardList; the
        // remaining cards keep their order.
        List<GeneralsCard> tempAllCardList = new List<GeneralsCard>();
        tempAllCardList.AddRange(selCardList);
        for (int i = 0; i < allCardList.Count; i++)
        {
            if (!selCardList.Contains(allCardList[i]))
            {
                tempAllCardList.Add(allCardList[i]);
            }
        }

        return tempAllCardList;
    }

    /// <summary>
    /// 删除不被选中item
    /// </summary>
    private List<GeneralsCard> DeleAllUnSelectCard()
    {
        List<GeneralsCard> tempCrads = new List<GeneralsCard>();
        IGenerals generals = this.GetGameModule<IGenerals>();
        // Walks backward, so the kept cards come out in reverse order.
        for (int i = cards.Count - 1; i >= 0; i--)
        {
            if (!mFileterGeneralsCardList.Contains(cards[i]))
            {
                tempCrads.Add(cards[i]);
            }
        }
        return tempCrads;
    }

    private void CloseThis()
    {
        // Going back returns to the reinforce view without passing any picks.
        GeneralReforceController controller = this.GetController<GeneralReforceController>(GameViewTag.generalReforce);
        controller.SetViewActive(true);
        SetViewActive(false);
    }

    /// <summary>
    /// 确认选择的item
    /// </summary>
    private void ConfirmSelectItem()
    {
        GeneralReforceController controller = this.GetController<GeneralReforceController>(GameViewTag.generalReforce);
        // Hands over the working list itself, not a copy.
        controller.selectGenerals = mTempSelectGeneralsList;
        controller.SetViewActive(true);
        SetViewActive(false);
      }

    protected override void OnCloseView()
    {
        // Clears the focused card so the next open starts with none shown.
        selectCard = null;
        CoverMask(false);
        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        EventDelegate.Remove(window.confirmBt.onClick, ConfirmSelectItem);
        window.menuComp.onSeletItemTriggerHandler -= OnSelectItemHandler;

        window.onSelectGeneralsCardHandler -= OnSelectGeneralsCardHandler;
        window.onOpenGeneralCardNormalInfoHandler -= OnClickItemHeadHandler;


    }

	#region 设置卡牌
	    
	private void ChangeItemCategory(int categoryIndex, List<GeneralsCard> cards)
	{
		// Index 0 shows all cards, 1 only front-position cards, 2 only back-position cards, and
		// any other index an empty list.
		switch (categoryIndex)
		{
		case 0:
			dataSource = new System.Collections.ArrayList(cards);
			break;
		case 1://近战卡片
			dataSource = new System.Collections.ArrayList();
			foreach (GeneralsCard c in cards)
			{
				if (c.mPos == GeneralPositionType.GPT_Front)
				{
					dataSource.Add(c);
				}
			}
			break;
		case 2://远战
			dataSource = new System.Collections.ArrayList();
			foreach (GeneralsCard c in cards)
			{
				if (c.mPos == GeneralPositionType.GPT_Back)
				{
					dataSource.Add(c);
				}
			}
			break;
		default:
			dataSource = new System.Collections.ArrayList();
			break;
		}
        FilterAndSetData();
	}

    private void FilterAndSetData()
    {
        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        window.SetData(dataSource, selectCard);
        window.SetSelected(mTempSelectGeneralsList, selectCard, GetTotalExp(), isGayOther);
        // Runs after window.SetData, which enables the button whenever the list has cards, so in
        // the end it is enabled only when at least one card is picked.
        window.SetConfirmBt(mTempSelectGeneralsList.Count!=0 );
    }
#endregion

    /// <summary>
    /// 判断是否到达选择上限，是否筛选完成
    /// </summary>
    private bool isGayOther
    {
        get
        {
            // For example, with a limit of 5 cards and 1000 exp, four picks totalling 1000 exp
            // already count as full.
            if (mTempSelectGeneralsList.Count == mLimitSelectCount || GetTotalExp() >= mLimitSelectMaxExp)//筛选满上限个数或者经验满上限则不可操作其余卡牌了
                return true;
            return false;
        }
    }

    /// <summary>
    /// Sums GetEatCanGiveExp over every pick on each call; no picks gives 0.
    /// </summary>
    private int GetTotalExp()
    {
        int count = 0;
        int len = mTempSelectGeneralsList.Count;
        for (int i = 0; i < len; i++)
        {
            count += mTempSelectGeneralsList[i].GetEatCanGiveExp();
        }
        return count;
    }

    private void OnSelectGeneralsCardHandler(GeneralsCard card, UISelectItem.State state)
    {
        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        // Focus moves to the clicked card even when the click is refused.
        selectCard = card;
        // A disabled click changes no picks; it only shows a tip for each limit reached, so both
        // tips can appear together.
        if (state == UISelectItem.State.disable)
        {
            if (mTempSelectGeneralsList.Count == mLimitSelectCount)//筛选满上限个数或者经验满上限则不可操作其余卡牌了
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.general_chooseLimit, mLimitSelectCount));
            }

            if (GetTotalExp() >= mLimitSelectMaxExp)
            {
                ShowMessageTip(LanguageMgr.languageData.general_maxLevelTips);
            }
            return;
        }
        else
        {
            // Clicking a picked card unpicks it; a new card is added only while both limits have
            // room, otherwise the click does nothing.
            if (mTempSelectGeneralsList.IndexOf(card) != -1)
            {
                mTempSelectGeneralsList.Remove(card);
                window.SetSelected(mTempSelectGeneralsList, selectCard, GetTotalExp(), isGayOther);
            }
            else
            {
                if (mTempSelectGeneralsList.Count < mLimitSelectCount && GetTotalExp() < mLimitSelectMaxExp)
                {
                    mTempSelectGeneralsList.Add(card);
                    window.SetSelected(mTempSelectGeneralsList, selectCard, GetTotalExp(), isGayOther);
                }
            }
        }
		// Not reached on the disabled path, which returns early.
		window.SetConfirmBt(mTempSelectGeneralsList.Count != 0);
    }

    private void OnClickItemHeadHandler(GeneralsCard card, UISelectItem.State state)
    {
        // Opens the info view over the whole current category list, starting at the clicked card.
        GeneralNormalInfoController normalInfoController = this.GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        normalInfoController.SetShowList(dataSource, card, GeneralNormalInfoState.general);
        normalInfoController.SetViewActive(true);
    }

    private List<int> GetShowIdList()
    {
        List<int> tempArray = new List<int>();
        int len = dataSource.Count;
        for (int i = 0; i < len; i++)
        {
            // Collects the mId of each shown card, in display order.
            tempArray.Add((dataSource[i] as GeneralsCard).mId);
        }
        return tempArray;
    }

    /// <summary>
    /// 类型筛选下标变化触发
    /// </summary>
    /// <param name="curItemIndex"></param>
    private void OnSelectItemHandler(int curItemIndex)
    {
        SelectGeneralExpWindow window = GameView<SelectGeneralExpWindow>();
        window.menuComp.selectIndex = curItemIndex;
        // Re-filters from cards, so the picks in the working list survive a category switch.
        ChangeItemCategory(curItemIndex, cards);

    }
}
