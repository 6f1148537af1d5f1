/*
 * Drives the formation screen. OnOpenView wires the window's handlers and the user module's change
 * callback, then fills the seven card slots, the pet slot and the list of generals; OnCloseView
 * removes each of those hookups. A click in the list copies the current formation, adds or removes
 * one entry and sends the whole list; nothing on screen changes until OnChangeFormationHandler
 * gets the reply, which animates the change and refreshes the slots and the list. Slots map to
 * grid indices through SlotToGridIndex, and the list keeps its order between refreshes unless a
 * sort is asked for.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The battle formation: seven card slots (front row, main card, back row) and the pet slot above
/// the list of the player's generals. Picking a general from the list puts it in the first free
/// slot; picking one in battle takes it out. Each change is sent to the server and shown when the
/// reply comes.
/// </summary>
public class FormationController : GameUIController
{
    /// <summary>
    /// Three front slots, the main card and three back slots; see SlotToGridIndex.
    /// </summary>
    private const int CARD_SLOT_NUM = 7;

    /// <summary>
    /// When false, list clicks are ignored.
    /// </summary>
    public bool canChangeGeneral;
    public int selectIndex;

    private UIVoidDelegate mOnCloseHandler;
    /// <summary>
    /// Working copy for one change; the reply handler hands it to ChangeFormationList, so it must
    /// still hold the sent list when the reply arrives.
    /// </summary>
    private List<GeneralFormationInfo> mCacheFormationInfos = new List<GeneralFormationInfo>();
    private bool mForceSort;
    /// <summary>
    /// The order shown last, kept between refreshes so that entries don't jump.
    /// </summary>
    private List<GeneralsCard> mListOrder;

    public void OnCloseHandler(UIVoidDelegate handler)
    {
        mOnCloseHandler = handler;
    }

    /// <summary>
    /// The list is sorted again the next time it is filled, even on a refresh after a change.
    /// </summary>
    public void ForceSortGeneral()
    {
        mForceSort = true;
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        FormationWindow window = GameView<FormationWindow>();
        EventDelegate.Set(window.partnerButton.onClick, OnClickPartner);
        window.mOnShowGeneralCardHandler = OnShowGeneralCardInfoHandler;
        window.onClickItemHander = OnSelectItemHandler;
        window.onGetCardItemStateHandler = OnGetCardItemStateHandler;
        GetGameModule<IUser>().mChangeFormationUICb = OnChangeFormationHandler;

        List<GeneralsCard> cards = GetSlotCards();
        IUser user = GetGameModule<IUser>();
        int partnerNum = 0;
        int maxPartnerNum = 0;
        List<ParterInfo> partners = user.mUserInfo.mPartnerList;
        // Unlocked partner slots make the maximum and those holding a general the count; locked
        // slots count toward neither. Example: 4 partners, 1 locked and 2 holding a general give 2
        // of 3.
        for (int i = 0; i < partners.Count; i++)
        {
            if (!partners[i].mLocked)
            {
                maxPartnerNum++;
                if (partners[i].mInGeneralId > 0)
                {
                    partnerNum++;
                }
            }
        }
        Pet pet = GetGameModule<IPet>().mFightPet;
        ArrayList listArr = GetShowInListArr(true);
        window.SetData(listArr, cards, pet, new List<FormationLevelOpenVO>(), canChangeGeneral,
            user.GeneralFormationList.Count, user.GetMaxInBattle(), user.GetPower(), partnerNum, maxPartnerNum, pet != null);
        window.SetListData(listArr);
    }

    protected override void OnCloseView()
    {
        FormationWindow window = GameView<FormationWindow>();
        EventDelegate.Remove(window.partnerButton.onClick, OnClickPartner);
        window.mOnShowGeneralCardHandler -= OnShowGeneralCardInfoHandler;
        window.onClickItemHander -= OnSelectItemHandler;
        window.onGetCardItemStateHandler -= OnGetCardItemStateHandler;
        window.Dispose();
        GetGameModule<IUser>().mChangeFormationUICb -= OnChangeFormationHandler;
    }

    /// <summary>
    /// Slot i holds the card whose grid index is the slot's UIPosIndex: slots 0-2 are grid 1-3,
    /// slot 3 is the centre (5) and slots 4-6 are grid 7-9.
    /// </summary>
    private static int SlotToGridIndex(int slot)
    {
        if (slot <= 2)
        {
            return slot + 1;
        }
        if (slot == 3)
        {
            return (int)UIPosIndex.centerIndex;
        }
        return slot + 3;
    }

    private List<GeneralsCard> GetSlotCards()
    {
        List<GeneralsCard> cards = new List<GeneralsCard>();
        List<GeneralsCard> generals = GetGameModule<IGenerals>().GetGenerals();
        for (int i = 0; i < CARD_SLOT_NUM; i++)
        {
            int grid = SlotToGridIndex(i);
            // Find gives null for a slot with no card, so the list always has seven entries, with
            // null where a slot is empty.
            cards.Add(generals.Find(c => c.mGridIndex == grid));
        }
        return cards;
    }

    /// <summary>
    /// The list is sorted when the view opens or a sort was forced; a refresh after a change keeps
    /// the order the player is looking at.
    /// </summary>
    private ArrayList GetShowInListArr(bool sort)
    {
        List<GeneralsCard> gs = GetGameModule<IGenerals>().GetGenerals();
        // A null mListOrder on the first fill also forces a sort, and mForceSort is cleared only
        // when a sort runs.
        if (sort || mForceSort || mListOrder == null)
        {
            mListOrder = new List<GeneralsCard>(gs);
            mListOrder.Sort(new GeneralsComparer2(true));
            mForceSort = false;
        }
        else
        {
            // Otherwise the old order is kept: generals no longer owned are dropped and new ones
            // are appended at the end, unsorted.
            mListOrder.RemoveAll(c => !gs.Contains(c));
            for (int i = 0; i < gs.Count; i++)
            {
                if (!mListOrder.Contains(gs[i]))
                {
                    mListOrder.Add(gs[i]);
                }
            }
        }
        return new ArrayList(mListOrder);
    }

    private void OnSelectItemHandler(object o, SelectHandlerGeneralItem.State s, SelectHandlerGeneralItem.selectType t)
    {
        GeneralsCard card = o as GeneralsCard;
        if (card == null || !canChangeGeneral)
        {
            return;
        }
        // Starts from the current formation each time, discarding any earlier change that was not
        // confirmed.
        GetCurrentFormationInfos();
        switch (s)
        {
            case SelectHandlerGeneralItem.State.inBattle:
                // The main card can't be taken out of the formation.
                if (card.mMainCard)
                {
                    return;
                }
                // Removes by general id, so every entry with that id goes.
                mCacheFormationInfos.RemoveAll(f => f.mId == card.mId);
                break;
            case SelectHandlerGeneralItem.State.normal:
                int grid = GetEmptyGridIndex();
                // -1 when the battle limit is reached or every slot is filled, and then nothing is
                // sent.
                if (grid == -1)
                {
                    return;
                }
                mCacheFormationInfos.Add(new GeneralFormationInfo(card.mId, grid));
                break;
            default:
                return;
        }
        // The whole formation is sent, not just the change.
        GetGameModule<IUser>().SendChangeFormation(mCacheFormationInfos);
    }

    private SelectHandlerGeneralItem.State OnGetCardItemStateHandler(object o, SelectHandlerGeneralItem.selectType t)
    {
        GeneralsCard card = o as GeneralsCard;
        if (card == null)
        {
            return SelectHandlerGeneralItem.State.canNotIn;
        }
        // Order matters: a card in battle or in a partner slot reports that state before the other
        // checks. A free card is canNotIn when its template is already in the match, no slot is
        // free, or the user module refuses it; only then is it normal.
        if (card.mGridIndex > 0)
        {
            return SelectHandlerGeneralItem.State.inBattle;
        }
        if (card.mPartnerIndex >= 0)
        {
            return SelectHandlerGeneralItem.State.inPartner;
        }
        IUser user = GetGameModule<IUser>();
        if (user.IsGeneralInMatch(card.mTemplateId) || GetEmptyGridIndex() == -1 || !user.CanGeneralCanPutOn(card.mTemplateId))
        {
            return SelectHandlerGeneralItem.State.canNotIn;
        }
        return SelectHandlerGeneralItem.State.normal;
    }

    /// <summary>
    /// The first slot, in slot order, that has no card, while fewer cards than the player's
    /// maximum are in battle; -1 otherwise.
    /// </summary>
    private int GetEmptyGridIndex()
    {
        IUser user = GetGameModule<IUser>();
        // Example: with 5 of 5 allowed already in battle this returns -1, even if two slots are
        // empty.
        if (user.GeneralFormationList.Count >= user.GetMaxInBattle())
        {
            return -1;
        }
        List<GeneralsCard> cards = GetSlotCards();
        for (int i = 0; i < CARD_SLOT_NUM; i++)
        {
            if (cards[i] == null)
            {
                return SlotToGridIndex(i);
            }
        }
        return -1;
    }

    private void GetCurrentFormationInfos()
    {
        mCacheFormationInfos.Clear();
        List<GeneralFormationInfo> list = GetGameModule<IUser>().GeneralFormationList;
        for (int i = 0; i < list.Count; i++)
        {
            // Cloned, so editing the working copy doesn't change the user module's own list before
            // the server has answered.
            mCacheFormationInfos.Add((GeneralFormationInfo)list[i].Clone());
        }
    }

    private void OnChangeFormationHandler(int retCode)
    {
        FormationWindow window = GameView<FormationWindow>();
        // On error the window is left as it is, and the next click overwrites the cached list.
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        IUser user = GetGameModule<IUser>();
        // The cached list that was sent goes to ChangeFormationList and the window animates what
        // it returns; the slots, counts and power are read after that call.
        window.DoAni(user.ChangeFormationList(mCacheFormationInfos));
        Pet pet = GetGameModule<IPet>().mFightPet;
        window.FreshDropItemData(GetSlotCards(), pet, user.GeneralFormationList.Count, user.GetMaxInBattle(), user.GetPower(), pet != null);
        // false keeps the order the player is looking at.
        window.SetListData(GetShowInListArr(false), SelectHandlerGeneralItem.selectType.generals, false);
    }

    private void OnShowGeneralCardInfoHandler(GeneralsCard card)
    {
        ArrayList arr = new ArrayList();
        // Only cards in battle are offered for browsing, in slot order, with the clicked card
        // passed as the one to show.
        List<GeneralsCard> cards = GetSlotCards();
        for (int i = 0; i < cards.Count; i++)
        {
            if (cards[i] != null)
            {
                arr.Add(cards[i]);
            }
        }
        GeneralNormalInfoController controller = GetController<GeneralNormalInfoController>(GameViewTag.generalNormalInfo);
        controller.SetShowList(arr, card, GeneralNormalInfoState.general);
        controller.SetViewActive(true);
    }

    private void OnClickPartner()
    {
        // This view is hidden before the partner view opens; mOnCloseHandler does not run on this
        // path.
        SetViewActive(false);
        GetController<PartnerController>(GameViewTag.partner).SetViewActive(true);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (mOnCloseHandler != null)
        {
            mOnCloseHandler();
        }
    }
}
