/*
 * Drives the equipment strengthen and wash screen for one equip chosen from a list. A caller sets
 * the list, the selected id and the display flags with SetShowCardIdList before opening.
 * OnOpenView builds the window from those fields and then subscribes to equipment and user module
 * events. OnCloseView unsubscribes them and resets the window through Dispose. Button handlers
 * check level, currency and wash stones before sending requests, the module events feed results
 * back to EquipReforceWindow, and mId is the current target that selection, page change and
 * replace rewrite and the requests read.
 */
using System.Collections.Generic;
using System.Collections;
using Spark;

public class EquipReforceController : GameUIController
{
    /// <summary>
    /// isPutOn is true when a replacement equip was picked and stays at its default false for
    /// unload.
    /// </summary>
    public delegate void OnUnLoadOrReplaceHandler(BaseEquip baseEquip, GeneralsEquipPosType rPos, bool isPutOn = false);

    /// <summary>
    /// Equip ids shown as pages; when the caller passes no list, this holds only the selected id.
    /// </summary>
    private List<int> mIdList;
    private int mId;
    /// <summary>
    /// Owner general of the current equip, refreshed before replace and unload; replace uses it to
    /// filter which equips may be picked.
    /// </summary>
    private int mGeneralId;

    public GeneralsEquipPosType EquipPosType { get; set; }

    public ControllerVoidDelegate onCloseHandler;
    public OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;
    bool mIsShowEquipOperateBtn = false;
    bool mIsShowReplaceOrUnload = false;
    /// <summary>
    /// Tab index: 0 shows strengthening and 1 shows washing, and in tab 1 equips that cannot be
    /// washed are left out of the list.
    /// </summary>
    int mMenuSelectIndex = 0;
    /// <summary>
    /// Recorded when a strength request is sent, so the reply can tell the window whether it was an
    /// auto run.
    /// </summary>
    bool isAutoReforce;

    /// <summary>
    /// Unsubscribing here stops the module delegates from calling these handlers after the view has
    /// closed.
    /// </summary>
    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();

        UnRegistCallback();

        EquipReforceWindow win = GameView<EquipReforceWindow>();
        // Hands the same handler set back so the window can be reset through its SetData; see
        // EquipReforceWindow.Dispose.
        win.Dispose(
            this.OnClickReforceBtn,
            this.OnClickAutoReforceBtn,
            this.LockUI,
            this.UnLockUI,
            this.OnClickReplaceBtn,
            this.OnClickUnloadBtn,
            this.OnGetReforceShowAtrrHandler,
             this.OnGetResHandler,
             this.OnGetWashStoneHandler,
             this.OnGetEquipWashCondiHandler,
             this.OnSendWashEquipHandler,
             this.OnSendWashEquipConfirmHandler,
             this.OnGetMaxEquipWashAttrHandler
             );
    }

    protected override void OnOpenView()
    {
        // The second argument is the negated replace-or-unload flag, and CloseThis is the menu's
        // close action.
        ShowMenu(true, !mIsShowReplaceOrUnload, true, CloseThis);
        CoverMask(true);
        // The window is filled before subscribing, so module events only arrive once there is data
        // to update.
        SetData();
        RegistCallback();
    }

    private void SetData()
    {
        EquipReforceWindow win = GameView<EquipReforceWindow>();
        // The list is rebuilt from ids on every call, so a tab switch through OnSelectHandler
        // applies the wash filter anew.
        ArrayList list = GetEquipListByIdList(mIdList);

        win.SetData(list, mId,
            this.OnClickReforceBtn,
            this.OnClickAutoReforceBtn,
            this.LockUI,
            this.UnLockUI,
            this.OnClickReplaceBtn,
            this.OnClickUnloadBtn,
            this.OnSelectHandler,
            this.OnChangePageHandler,
            this.OnGetReforceShowAtrrHandler,
            this.OnGetResHandler,
            this.OnGetWashStoneHandler,
            this.OnGetEquipWashCondiHandler,
            this.OnSendWashEquipHandler,
            this.OnSendWashEquipConfirmHandler,
            this.OnGetMaxEquipWashAttrHandler,
            mIsShowEquipOperateBtn,
            mIsShowReplaceOrUnload,
            mMenuSelectIndex
            );
    }

    /// <summary>
    /// The close callback fires at most once per assignment because it is cleared after invoking.
    /// </summary>
    private void CloseThis()
    {
        SetViewActive(false);

        if (onCloseHandler != null)
        {
            onCloseHandler.Invoke();
            onCloseHandler = null;
        }
    }

    /// <summary>
    /// Only silver money and diamonds are reported; any other currency reads as 0.
    /// </summary>
    private int OnGetResHandler(CurrencyType type)
    {
        switch (type)
        {
            case CurrencyType.CT_Money:
                return this.GetGameModule<IUser>().mUserInfo.mMoney;
            case CurrencyType.CT_Diamond:
                return this.GetGameModule<IUser>().mUserInfo.mDiamond;
            default:
                return 0;
        }
    }
    /// <summary>
    /// 洗练石数量
    /// </summary>
    private int OnGetWashStoneHandler()
    {
        return ItemLogicUtil.GetItemsCountByType(ItemType.IT_Wash);
    }

    /// <summary>
    /// Wash conditions for each wash type come straight from the equipment module.
    /// </summary>
    private EQuipWashCond OnGetEquipWashCondiHandler(EquipWashType washType)
    {
        return this.GetGameModule<IEquip>().GetEquipWashCond(washType);
    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first failure. The order is: every wash
    /// attribute already at max, equip not washable, no wash stone, then the stone count and
    /// currency for the chosen type. Only the first wash stone item's count and id are used. For
    /// example, a silver wash needing 2 stones and 1000 silver, with 3 stones and 800 silver held,
    /// shows the lack-silver tip and sends nothing.
    /// </summary>
    private void OnSendWashEquipHandler(EquipWashType type, int count)
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        Equip equip = equipModule.GetEquipById(mId);

        // This runs before the mCanWash check, so a maxed equip shows the max-level tip even if it
        // cannot be washed.
        if (HaveReachMaxEquipWashAttr(equip))
        {
            ShowMessageTip(LanguageMgr.languageData.equip_washMaxLevel);
            return;
        }

        IUser userModule = this.GetGameModule<IUser>();
        IItem itemModule = this.GetGameModule<IItem>();
        List<Item> items = itemModule.GetItemListByType(ItemType.IT_Wash);

        if (!equip.mCanWash)
        {
            ShowMessageTip(LanguageMgr.languageData.text_NoWash);
            return;
        }

        if (type == EquipWashType.EWT_Item)
        {
            EQuipWashCond condi = equipModule.GetEquipWashCond(EquipWashType.EWT_Item);
            if (items.Count == 0)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
                return;
            }
            // Item washing needs only stones, no currency.
            if (items[0].mCount >= condi.mNeedWashCount)
            {
                equipModule.SendEquipWashRequest(EquipWashType.EWT_Item, mId, items[0].mId, count);
            }
            else
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
            }
        }
        else if (type == EquipWashType.EWT_Sliver)
        {
            EQuipWashCond condi = equipModule.GetEquipWashCond(EquipWashType.EWT_Sliver);

            int moneyInGame = userModule.mUserInfo.mMoney;

            if (items.Count == 0)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
                return;
            }
            if (items[0].mCount < condi.mNeedWashCount)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
            }
            else if (moneyInGame < condi.mNeedMoney)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            }
            else
            {
                equipModule.SendEquipWashRequest(EquipWashType.EWT_Sliver, mId, items[0].mId, count);
            }
        }
        else if (type == EquipWashType.EWT_Diamond)
        {
            EQuipWashCond condi = equipModule.GetEquipWashCond(EquipWashType.EWT_Diamond);
            int gold = userModule.mUserInfo.mDiamond;

            if (items.Count == 0)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
                return;
            }
            if (items[0].mCount < condi.mNeedWashCount)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackWashStone);
            }
            else if (gold < condi.mNeedDiamond)
            {
                ShowMessageTip(LanguageMgr.languageData.text_lackGold);
            }
            else
            {
                equipModule.SendEquipWashRequest(EquipWashType.EWT_Diamond, mId, items[0].mId, count);
            }
        }
    }

    /// <summary>
    /// Returns false as soon as any wash attribute is below its maximum, so it is true only when
    /// all of them are at max. An equip with no wash attributes counts as maxed. Example: one
    /// attribute at 10 of 10 and another at 5 of 8 returns false at the second.
    /// </summary>
    private bool HaveReachMaxEquipWashAttr(Equip e)
    {
        foreach (var item in e.mWashAttrs)
        {
            int maxWashAttr = OnGetMaxEquipWashAttrHandler(e, item.Key);
            if (item.Value < maxWashAttr)
            {
                return false;
            }
        }

        return true;
    }

    private int OnGetMaxEquipWashAttrHandler(Equip e, GeneralsEffectType t)
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        return equipModule.GetEquipMaxWashAttr(e, t);
    }

    /// <summary>
    /// Sends c with the current id as a replace-wash-attribute request; the reply comes back
    /// through mReplaceEquipWashUICb into EquipReplaceCb.
    /// </summary>
    private void OnSendWashEquipConfirmHandler(bool c)
    {
        this.GetGameModule<IEquip>().SendReplaceEquipWashAttrRequest(mId, c);
    }

    /// <summary>
    /// Must be balanced by UnRegistCallback: each open adds with +=, so a skipped unsubscribe would
    /// make these handlers run more than once per event.
    /// </summary>
    private void RegistCallback()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        equipModule.mEquipStrenthUICb += EquipStrengthCb;
        equipModule.mEquipWashUICb += EquipWashCb;
        equipModule.mReplaceEquipWashUICb += EquipReplaceCb;
        IUser userModule = this.GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb += OnMoneyChangeHandler;
    }

    private void UnRegistCallback()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        equipModule.mEquipStrenthUICb -= EquipStrengthCb;
        equipModule.mEquipWashUICb -= EquipWashCb;
        equipModule.mReplaceEquipWashUICb -= EquipReplaceCb;
        IUser userModule = this.GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb -= OnMoneyChangeHandler;
    }

    /// <summary>
    /// Returns the module's strength preview; cost is filled by the module and realMoney holds the
    /// player's current silver.
    /// </summary>
    private List<EquipShowAttrValue> OnGetReforceShowAtrrHandler(Equip equip, out int cost, out int realMoney)
    {
        realMoney = this.GetGameModule<IUser>().mUserInfo.mMoney;
        return this.GetGameModule<IEquip>().GetEquipStrengthShowInfo(equip, out cost);
    }

    /// <summary>
    /// On success the window raises the equip's level by the number of results; isAutoReforce is
    /// the flag set by the last send.
    /// </summary>
    private void EquipStrengthCb(int retCode, List<EquipStrengthResult> info)
    {
        if (retCode == 0)
        {
            EquipReforceWindow win = GameView<EquipReforceWindow>();
            win.UpdateReforceCallback(mId, info, isAutoReforce);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    private void EquipWashCb(int retCode)
    {
        if (retCode == 0)
        {
            EquipReforceWindow win = GameView<EquipReforceWindow>();
            win.UpdateWashItemCallback(mId);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Wash and replace replies refresh the window in the same way.
    /// </summary>
    private void EquipReplaceCb(int retCode)
    {
        if (retCode == 0)
        {
            EquipReforceWindow win = GameView<EquipReforceWindow>();
            win.UpdateWashItemCallback(mId);
        }
        else
        {
            ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// Two limits apply: the equip's own max level here, and the module-wide strength maximum in
    /// ReqReforce.
    /// </summary>
    private void OnClickReforceBtn()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        Equip equip = equipModule.GetEquipById(mId);
        if (equip.GetMaxLevel() <= equip.mLevel)
        {
            ShowMessageTip(LanguageMgr.languageData.equip_equipReachLimit);
            return;
        }

        ReqReforce();
    }

    private void OnClickAutoReforceBtn()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        Equip equip = equipModule.GetEquipById(mId);
        if (equip.GetMaxLevel() <= equip.mLevel)
        {
            ShowMessageTip(LanguageMgr.languageData.equip_equipReachLimit);
            return;
        }

        ReqAutoReforce();
    }

    /// <summary>
    /// This view is hidden before the picker opens. The old equip's slot is captured in the
    /// closure, so the picked equip is reported for that slot with isPutOn true.
    /// </summary>
    private void OnClickReplaceBtn(int equipId)
    {
        mId = equipId;

        IEquip equipModule = this.GetGameModule<IEquip>();
        Equip equip = equipModule.GetEquipById(mId);
        mGeneralId = equip.mOwner.mId;

        SetViewActive(false);

        SelectEquipController selectEquip = this.GetController<SelectEquipController>(GameViewTag.selectEquip);
        selectEquip.OnSelectCallBack = delegate(BaseEquip reBaseEquip)
        {
            if (this.onUnLoadOrReplaceHandler != null)
            {
                this.onUnLoadOrReplaceHandler(reBaseEquip, equip.mPos, true);
            }
        };
        selectEquip.filterIdList = GetFilterCardList(mGeneralId, equip, equip.mPos);
        selectEquip.SetSelectIndex(0, true);
        selectEquip.SetViewActive(true);
    }

    /// <summary>
    /// Records the owner general, then passes the equip at mId to onUnLoadOrReplaceHandler with
    /// isPutOn false.
    /// </summary>
    private void OnClickUnloadBtn(int equipId)
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        Equip equip = equipModule.GetEquipById(mId);
        mGeneralId = equip.mOwner.mId;

        ReqUnloadEquip(equip);
    }

    /// <summary>
    /// Stores the chosen equip and tab and refuses the wash tab for an equip that cannot be washed.
    /// The outcome is reported through callback, and on success the window is rebuilt. It returns
    /// false only on that refusal.
    /// </summary>
    private bool OnSelectHandler(int equipId, int index, EquipReforceInfoItem.SelectCallback callback)
    {
        mId = equipId;
        mMenuSelectIndex = index;

        if (index == 1)
        {
            IEquip equipModule = this.GetGameModule<IEquip>();
            Equip equip = equipModule.GetEquipById(mId);
            if (!equip.mCanWash)
            {
                ShowMessageTip(LanguageMgr.languageData.text_NoWash);
                callback(index, false);
                return false;
            }
        }

        callback(index, true);

        SetData();

        return true;
    }

    /// <summary>
    /// Call before opening, since OnOpenView reads these fields. With no idList, the pages hold
    /// only selectId.
    /// </summary>
    public void SetShowCardIdList(int selectId,bool isShowEquipOperateBtn,bool isShowEquipReplaceOrUnload, List<int> idList = null, int menuSelectIndex = 0)
    {
        mIdList = idList ?? new List<int> { selectId };
        mId = selectId;
        mIsShowEquipOperateBtn = isShowEquipOperateBtn;
        mIsShowReplaceOrUnload = isShowEquipReplaceOrUnload;
        mMenuSelectIndex = menuSelectIndex;
    }

    /// <summary>
    /// Returns the Equip objects in id order. In the wash tab, equips with mCanWash false are
    /// skipped, so the result may be shorter than idList.
    /// </summary>
    private System.Collections.ArrayList GetEquipListByIdList(List<int> idList)
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        for (int i = 0; i < idList.Count; i++)
        {
            Equip equip = equipModule.GetEquipById(idList[i]);
            if (mMenuSelectIndex == 1 && !equip.mCanWash)
            {
                continue;
            }
            list.Add(equip);
        }

        return list;
    }

    private void ReqReforce()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        IUser userModule = this.GetGameModule<IUser>();
        Equip equip = equipModule.GetEquipById(mId);
        if (equip.mLevel >= equipModule.GetMaxEquipStrengthLevel())
        {
            ShowMessageTip(LanguageMgr.languageData.text_reforceLevelLimit);
            return;
        }

        // cost is filled by GetEquipStrengthShowInfo; for example, 500 silver against a cost of
        // 800 shows the lack-silver tip and sends nothing.
        int cost = -1;
        equipModule.GetEquipStrengthShowInfo(equip, out cost);

        if (userModule.mUserInfo.mMoney < cost)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackSliver);
            
            return;
        }

        // Set before sending so EquipStrengthCb can pass the mode on to the window.
        isAutoReforce = false;
        equipModule.SendEquipStrenthRequest(mId, false);
    }

    /// <summary>
    /// Same checks as ReqReforce, but the request is sent with the auto flag true.
    /// </summary>
    private void ReqAutoReforce()
    {
        IEquip equipModule = this.GetGameModule<IEquip>();
        IUser userModule = this.GetGameModule<IUser>();
        Equip equip = equipModule.GetEquipById(mId);
        if (equip.mLevel >= equipModule.GetMaxEquipStrengthLevel())
        {
            ShowMessageTip(LanguageMgr.languageData.text_reforceLevelLimit);
            return;
        }

        int cost = -1;
        equipModule.GetEquipStrengthShowInfo(equip, out cost);

        if (userModule.mUserInfo.mMoney < cost)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackSliver);

            return;
        }

        isAutoReforce = true;
        equipModule.SendEquipStrenthRequest(mId, true);
    }

    /// <summary>
    /// Collects the ids of every owned equip that general cardId cannot wear at posType; the picker
    /// receives them as its filter list.
    /// </summary>
    private List<int> GetFilterCardList(int cardId, Equip equip, GeneralsEquipPosType posType)
    {
        List<int> filterIdList = new List<int>();
        IEquip equipModule = this.GetGameModule<IEquip>();
        IGenerals generalsModule = this.GetGameModule<IGenerals>();
        List<Equip> filterList = equipModule.mEquipList.FindAll(p => { return !generalsModule.GeneralsCanPutOnEquip(posType, generalsModule.GetGeneralById(cardId), p); });

        for (int i = 0, length = filterList.Count; i < length; i++)
        {
            filterIdList.Add(filterList[i].mId);
        }

        return filterIdList;
    }

    public void ReqUnloadEquip(Equip card)
    {
        if (this.onUnLoadOrReplaceHandler != null)
        {
            this.onUnLoadOrReplaceHandler(card, card.mPos);
        }
    }

    /// <summary>
    /// Keeps mId on the equip the pager shows, so later button actions and replies target that
    /// page.
    /// </summary>
    private void OnChangePageHandler(Equip card)
    {
        mId = card.mId;
    }

    /// <summary>
    /// Refreshes the silver display in the strengthen container whenever the user module reports a
    /// money change.
    /// </summary>
    private void OnMoneyChangeHandler(int value)
    {
        EquipReforceWindow win = GameView<EquipReforceWindow>();
        win.container.RefreshSilverHandler();
    }
}
