/*
 * Drives the screen where a main card gains experience, either by consuming selected vice cards or
 * by spending souls. SetShowCardList must run before the view opens, because OnOpenView prunes
 * mCardList, hands the window a set of callbacks and hooks the generals reply and the money and
 * diamond events. A send passes conditionJudge and, when it consumes high-star cards, a
 * confirmation box. A success reply drops cards the player no longer owns, clears the selection
 * and rebuilds the window with animations. mSelectGenerals is the one selection list shared with
 * the window and the selection controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ArtSharedDll;

public class GeneralReforceController : GameUIController
{

    /// <summary>
    /// Replaces the selection list object; later handlers and OnGetSelectGeneralCardsHandler work
    /// on the new list.
    /// </summary>
    public List<GeneralsCard> selectGenerals
    {
        set { mSelectGenerals = value; }
    }

    /// <summary>
    /// OnOpenView resets the stored index to 0, so a value set before opening is overwritten; the
    /// stored value is what is passed on the rebuild after a successful reply.
    /// </summary>
    public int menuSelectIndex
    {
        set { mMenuSelectIndex = value; }
    }

    /// <summary>
    /// Caps how many vice cards the selection controller and the automatic fill in
    /// OnAddGeneralSelfHandler can pick.
    /// </summary>
    private const int MAX_EAT_NUM = 6;

    /// <summary>
    /// A copy of the caller's list, pruned by DelectUnShowData and RemoveDirtyData; the window's
    /// SetData may also append mCard to it.
    /// </summary>
    private ArrayList mCardList;

    /// <summary>
    /// The caller's own list reference; it is handed back to the bag card info view on close and is
    /// pruned in place after a successful request.
    /// </summary>
    private ArrayList mCacheInfosList;

    private GeneralsCard mCard;

    private List<GeneralsCard> mSelectGenerals = new List<GeneralsCard>();

    /// <summary>
    /// mReforceType, mCard and mCount are stored before the confirmation box so that
    /// SendGeneralReforce can send the same request once the player confirms.
    /// </summary>
    private GeneralsAddExpType mReforceType;
    private int mCount;
    private int mMenuSelectIndex;

    /// <summary>
    /// mCardList must already be set by SetShowCardList. DelectUnShowData runs before
    /// window.SetData so that only the pruned list reaches the window.
    /// </summary>
    protected override void OnOpenView()
    {
        mMenuSelectIndex = 0;

        ShowMenu(true, CloseThis);

        GeneralReforceWindow window = GameView<GeneralReforceWindow>();

        EventDelegate.Set(window.roleBt.onClick, OnClickRoleBtnHandler);

        DelectUnShowData();

        window.SetData(mCardList, mSelectGenerals, OnRemoveGeneralCardHandler,
        OnSelectGeneralCardHandler, mCard, OnGetCardPreViewInfoHandler, OnGetSoulPreViewInfoHandler,
        OnSendReforceHandler, OnAddGeneralSelfHandler, OnGetSelectGeneralCardsHandler,
        OnChangePageHandler, OnSelectMenuHandler, GetGameModule<IUser>().mUserInfo.mMoney, mMenuSelectIndex);
        IGenerals generalModule = GetGameModule<IGenerals>();

        // Plain assignment replaces any earlier reply callback, while the money and diamond
        // callbacks are added here and removed in OnCloseView.
        generalModule.mAddGeneralExpUICb = OnReforceCallHandler;

        IUser userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb += OnMoneyDiamondChangeHandler;
        userModule.mOnDiamondChangeUICb += OnMoneyDiamondChangeHandler;
    }

    private void OnClickRoleBtnHandler()
    {
        RuleController control = GetController<RuleController>(GameViewTag.rule);
        control.title = LanguageMgr.languageData.general_reforceIntroduceTittle;
        control.content = LanguageMgr.languageData.general_reforceIntroduceContent;
        control.SetViewActive(true);
    }

    /// <summary>
    /// The card must be in the selection: IndexOf returns -1 otherwise, and RemoveAt(-1) throws.
    /// </summary>
    private void OnRemoveGeneralCardHandler(GeneralsCard card)
    {
        int index = mSelectGenerals.IndexOf(card);

        mSelectGenerals.RemoveAt(index);
        GeneralReforceWindow window = GameView<GeneralReforceWindow>();

        window.FreshSelectItems();
    }

    /// <summary>
    /// Hides this view and opens the selection view on the same list object, so any picks made
    /// there are visible here when this view returns.
    /// </summary>
    private void OnSelectGeneralCardHandler()
    {
        SetViewActive(false);

        SelectGeneralExpController control = GetController<SelectGeneralExpController>(GameViewTag.selectGeneralExp);

        control.selectGeneralsList = mSelectGenerals;

        control.fileterGeneralsCardList = GetFilterCard();

        control.limitSelectCount = MAX_EAT_NUM;

        control.limitSelectExp = GetGameModule<IGenerals>().GetMaxNeedExp(mCard);
        //启动该页面请将 selectindex 设置为0 每一个
        control.selectIndex = 0;

        control.SetViewActive(true);
    }

    /// <summary>
    /// Collects every owned card that cannot serve as a vice card, plus the main card itself; the
    /// selection controller receives this as its filter list.
    /// </summary>
    private List<GeneralsCard> GetFilterCard()
    {
        List<GeneralsCard> cardsList = GetGameModule<IGenerals>().GetGenerals();
        int count = cardsList.Count;
        List<GeneralsCard> cardsListFilter = new List<GeneralsCard>();

        GeneralsCard card;

        IGenerals generalModule = GetGameModule<IGenerals>();
        for (int i = 0; i < count; i++)
        {
            card = cardsList[i];

            if (!generalModule.GeneralsCanAddExpViceCard(card) || card == mCard)
            {
                cardsListFilter.Add(card);
            }
        }

        return cardsListFilter;
    }

    /// <summary>
    /// Soul requests and card requests without any selected card of 5 stars or more are sent at
    /// once. Card requests that include such a card wait for the confirmation box.
    /// </summary>
    private void OnSendReforceHandler(GeneralsCard card, GeneralsAddExpType type, int count)
    {
        if (!conditionJudge(card, type))
        {
            return;
        }
        if (type == GeneralsAddExpType.GAET_Card)
        {
            if (mSelectGenerals.Exists(t => t.mStar >= 5))
            {
                mReforceType = type;
                mCard = card;
                mCount = count;
                MessageBox(string.Empty, LanguageMgr.languageData.general_reforceSwallowHint, () =>
                {
                    CloseMessageBox();
                    SendGeneralReforce();
                });

                return;
            }
        }

        mReforceType = type;
        GetGameModule<IGenerals>().SendGeneralsAddExpRequest(card.mId, type, count, mSelectGenerals);
    }

    private void SendGeneralReforce()
    {
        GetGameModule<IGenerals>().SendGeneralsAddExpRequest(mCard.mId, mReforceType, mCount, mSelectGenerals);
    }


    /// <summary>
    /// Order of checks: level cap, then money, then souls. The level cap is the player's level, so
    /// a level 30 card is refused while the player is level 30. Only the money and soul figures
    /// from the previews are used here.
    /// </summary>
    private bool conditionJudge(GeneralsCard card, GeneralsAddExpType type)
    {
        if (card.mLevel >= (int)GetGameModule<IUser>().mUserInfo.mLevel)
        {
            ShowMessageTip(LanguageMgr.languageData.general_maxLevelTips);
            return false;
        }

        int need_soul = 0;
        int total_souls = 0;

        int need_money;
        int can_upgrade_count;

        // Money is cast to int before it is compared with need_money.
        int realResValue = (int)GetGameModule<IUser>().mUserInfo.mMoney;

        if (type == GeneralsAddExpType.GAET_Soul)
        {
            OnGetSoulPreViewInfoHandler(card, out need_soul, out total_souls, out need_money, out can_upgrade_count);
        }
        else
        {
            int add_exp;

            OnGetCardPreViewInfoHandler(card, mSelectGenerals, out add_exp, out need_money, out can_upgrade_count);
        }

        if (need_money > realResValue)
        {
            ShowMessageTip(LanguageMgr.languageData.general_reforceCoinDeficiency);
            return false;
        }

        if (type == GeneralsAddExpType.GAET_Soul && need_soul > total_souls)
        {
            ShowMessageTip(LanguageMgr.languageData.general_reforceSoulDeficiency);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The attribute gains, the level rise and the previous power are read from the window's
    /// current items before SetData rebuilds the window, then replayed as animations on the rebuilt
    /// items.
    /// </summary>
    private void OnReforceCallHandler(int retCode)
    {
        if (retCode == (int)ErrorCode.OperateSucess)
        {
            SoundManager.PlayUISound(UISound.Trigger_LevUp);

            GeneralReforceWindow window = GameView<GeneralReforceWindow>();

            int upLevel;
            int lastPower;

            List<AttrShowAddValue> attrShows = window.GetShowAttrData(mCard, out upLevel, out lastPower);

            // Consumed cards no longer resolve through GetGeneralById, so they are dropped from
            // both the shown list and the caller's list.
            RemoveDirtyData(mCardList);

            RemoveDirtyData(mCacheInfosList);

            mSelectGenerals.Clear();
            window.SetData(mCardList, mSelectGenerals, OnRemoveGeneralCardHandler,
        OnSelectGeneralCardHandler,
        mCard, OnGetCardPreViewInfoHandler, OnGetSoulPreViewInfoHandler,
        OnSendReforceHandler, OnAddGeneralSelfHandler, OnGetSelectGeneralCardsHandler,
        OnChangePageHandler, OnSelectMenuHandler, GetGameModule<IUser>().mUserInfo.mMoney, mMenuSelectIndex);
            window.ShowAnimationAtt(mCard, attrShows, upLevel);
            window.ShowAnimationAvatar(mCard, lastPower);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Selected vice cards belong to the previous main card, so the selection is cleared whenever
    /// the page's card becomes mCard.
    /// </summary>
    private void OnChangePageHandler(GeneralsCard card)
    {
        mCard = card;
        mSelectGenerals.Clear();
    }

    /// <summary>
    /// Only the current card's page gets the shared selection; every other page gets a new empty
    /// list, so nothing it shows affects the real selection.
    /// </summary>
    private List<GeneralsCard> OnGetSelectGeneralCardsHandler(GeneralsCard card)
    {
        if (mCard == card)
        {
            return mSelectGenerals;
        }

        return new List<GeneralsCard>();
    }

    /// <summary>
    /// Walks backwards so that removals do not shift the entries not yet visited. Remove deletes
    /// the first equal element.
    /// </summary>
    private void RemoveDirtyData(ArrayList data)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();

        GeneralsCard card;

        for (int i = data.Count - 1; i >= 0; i--)
        {
            card = data[i] as GeneralsCard;

            if (generalModule.GetGeneralById(card.mId) == null)
            {
                data.Remove(card);
            }
        }
    }

    private void OnSelectMenuHandler(int index)
    {
        menuSelectIndex = index;
    }

    /// <summary>
    /// Auto-selection: skips cards of quality 10 or more, cards that cannot be vice cards and the
    /// main card itself. It sorts the rest lowest first and adds cards until their summed
    /// experience reaches the need or six cards are chosen. For example, with a need of 500 and
    /// exps of 100, 150 and 300, it stops after the third card at 550.
    /// </summary>
    private void OnAddGeneralSelfHandler()
    {
        // This cap uses the card's own maximum level, whereas conditionJudge compares against the
        // player's level.
        if (mCard.mLevel >= mCard.GetMaxLevel())
        {
            ShowMessageTip(LanguageMgr.languageData.general_maxLevelTips);
            return;
        }
        IGenerals generalModule = GetGameModule<IGenerals>();
        List<GeneralsCard> cardsList = generalModule.GetGenerals();
        int count = cardsList.Count;
        List<GeneralsCard> cardsListFilter = new List<GeneralsCard>();

        GeneralsCard card;

        // The selection is cleared before filtering, so an empty result leaves an empty selection
        // along with the tip.
        mSelectGenerals.Clear();

        for (int i = 0; i < count; i++)
        {
            card = cardsList[i];
            if (card.mQua >= 10)
            {
                continue;
            }
            if (generalModule.GeneralsCanAddExpViceCard(card) && card != mCard)
            {
                cardsListFilter.Add(card);
            }
        }

        cardsListFilter.Sort(new GeneralsExpComparer());

        int needExp = generalModule.GetMaxNeedExp(mCard);

        int size = cardsListFilter.Count;

        int curExp = 0;

        for (int i = 0; i < size; i++)
        {
            mSelectGenerals.Add(cardsListFilter[i]);
            curExp += cardsListFilter[i].GetEatCanGiveExp();

            // i >= MAX_EAT_NUM - 1 stops the loop right after the sixth card is added.
            if (curExp >= needExp || i >= MAX_EAT_NUM - 1)
            {
                break;
            }
        }

        if (mSelectGenerals.Count == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.general_noOneHero);
        }
        GeneralReforceWindow window = GameView<GeneralReforceWindow>();

        window.FreshSelectItems();
    }

    /// <summary>
    /// Undoes what OnOpenView attached: the rule button handler, the window handlers via Dispose,
    /// and the money and diamond callbacks.
    /// </summary>
    protected override void OnCloseView()
    {
        GeneralReforceWindow window = GameView<GeneralReforceWindow>();

        EventDelegate.Remove(window.roleBt.onClick, OnClickRoleBtnHandler);


        window.Dispose(OnRemoveGeneralCardHandler,
        OnSelectGeneralCardHandler,
        OnGetCardPreViewInfoHandler,
         OnGetSoulPreViewInfoHandler,
          OnSendReforceHandler,
           OnAddGeneralSelfHandler, OnGetSelectGeneralCardsHandler,
          OnChangePageHandler, OnSelectMenuHandler);
        IUser userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb -= OnMoneyDiamondChangeHandler;
        userModule.mOnDiamondChangeUICb -= OnMoneyDiamondChangeHandler;
    }

    /// <summary>
    /// Removes cards in the GPT_Mid position and cards the module rejects as main cards. Iterating
    /// backwards keeps RemoveAt indices valid.
    /// </summary>
    private void DelectUnShowData()
    {
        IGenerals generalModule = GetGameModule<IGenerals>();

        GeneralsCard card;

        for (int i = mCardList.Count - 1; i >= 0; i--)
        {
            card = mCardList[i] as GeneralsCard;

            if (card.mPos == GeneralPositionType.GPT_Mid || !generalModule.GeneralsCanAddExpMainCard(card))
            {
                mCardList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The shown list is a copy, so pruning on open does not touch the caller's list, while the
    /// original reference is kept for returning on close.
    /// </summary>
    public void SetShowCardList(GeneralsCard card, ArrayList cardList)
    {
        mSelectGenerals.Clear();
        mCardList = new ArrayList(cardList);

        mCacheInfosList = cardList;

        mCard = card;
    }

    /// <summary>
    /// Returns the current mCard, which may have changed through paging, together with the caller's
    /// list.
    /// </summary>
    private void CloseThis()
    {
        SetViewActive(false);
        BagCardInfoController control = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
        control.SetShowCardList(mCard, mCacheInfosList);
        control.SetViewActive(true);
    }

    /// <summary>
    /// Both the window previews and conditionJudge go through these forwards, so the check uses the
    /// same module figures that the preview shows.
    /// </summary>
    private List<AttrShowAddValue> OnGetCardPreViewInfoHandler(GeneralsCard card, List<GeneralsCard> viceCards, out int add_exp, out int need_money, out int can_upgrade_level)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();

        return generalModule.GetGeneralsAddExpShowInfo(card, viceCards, out add_exp, out need_money, out can_upgrade_level);
    }

    private List<AttrShowAddValue> OnGetSoulPreViewInfoHandler(GeneralsCard card, out int need_soul, out int total_soul, out int need_money, out int can_upgrade_count)
    {
        IGenerals generalModule = GetGameModule<IGenerals>();

        return generalModule.GetGeneralsSoulAddExpShowInfo(card, out need_soul, out total_soul, out need_money, out can_upgrade_count);
    }

    /// <summary>
    /// The event value is ignored; money is read again from the user info, even on a diamond
    /// change.
    /// </summary>
    private void OnMoneyDiamondChangeHandler(int value)
    {
        GeneralReforceWindow window = GameView<GeneralReforceWindow>();

        int realResValue = (int)GetGameModule<IUser>().mUserInfo.mMoney;

        window.FreshSelectItemsCoin(realResValue);
    }
}

/// <summary>
/// Orders ascending by quality, then by the experience the card gives when eaten, then by id. For
/// example, two quality 3 cards giving 80 and 40 sort with the 40 card first; the id tie-break
/// keeps the order fixed for equal cards.
/// </summary>
class GeneralsExpComparer : IComparer<GeneralsCard>
{
    public int Compare(GeneralsCard x, GeneralsCard y)
    {
        if (x.mQua == y.mQua)
        {
            if (x.GetEatCanGiveExp() == y.GetEatCanGiveExp())
            {
                return x.mId.CompareTo(y.mId);
            }

            return x.GetEatCanGiveExp().CompareTo(y.GetEatCanGiveExp());
        }

        return x.mQua.CompareTo(y.mQua);
    }
}
