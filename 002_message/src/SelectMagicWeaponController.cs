/*
 * Runs a picker that lists the unowned magic weapons of one type and lets the player equip or swap
 * one. OnOpenView wires the window. ChangeItemCategory then filters the module's weapon list by
 * mMagicWeaponType, sorts it, pads it and shows the first entry on the left pane. Tapping a card
 * goes through SetSelectItemInfo, which updates mainMagicWeapon and both panes. The take-on button
 * passes the weapon to mOnSelectHandler or mOnReplcaceHandler depending on mInWay. OnCloseView
 * unhooks what OnOpenView hooked, and CloseThisView fires onCloseHandler once and then clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Match;

public class SelectMagicWeaponController : GameUIController
{
    /// <summary>
    /// CloseThisView calls this and then sets it to null, so a handler set before one open does not
    /// fire on a later close.
    /// </summary>
    public ControllerVoidDelegate onCloseHandler;
    private OnSelectHandler mOnSelectHandler;

    /// <summary>
    /// Picks the callback that OnClickTakeOnBtn uses. It defaults to the MagWepSt path.
    /// </summary>
    public InWay mInWay = InWay.MagWepSt;
    public OnReplcaceHandler mOnReplcaceHandler;
    
    /// <summary>
    /// Rebuilt on every open: OnOpenView clears it and ChangeItemCategory refills it.
    /// </summary>
    private List<MagicWeapon> magicWeaponCards = new List<MagicWeapon>();
    private int inDataCount;
    private ArrayList dataSource;
    /// <summary>
    /// The weapon shown on the left pane. SetSelectItemInfo compares it by reference to skip
    /// refreshing when the same weapon is tapped again.
    /// </summary>
    private object mainMagicWeapon;
    /// <summary>
    /// Set before opening. Only weapons of this type are listed, and never MWT_Normal ones.
    /// </summary>
    public MagicWeaponType mMagicWeaponType;
    public GeneralsCard mGeneralsCard;

    /// <summary>
    /// 关闭界面恢复主页
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, null);
        MagicWeaponListWindow view = GameView<MagicWeaponListWindow>();
        // This removes the handler added with += in OnOpenView, so repeated open and close cycles
        // do not stack handlers.
        view.mweaponInfoItem.onTakeOnBtnHandler -= OnClickTakeOnBtn;
        EventDelegate.Remove(view.magicWeaponButton.onClick, new EventDelegate.Callback(OpenMagicWeapon));
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    protected override void OnOpenView()
    {
        // Cleared before ChangeItemCategory appends to it; otherwise a reopen would list every
        // weapon twice.
        magicWeaponCards.Clear();

        CoverMask(true, null);
        ShowMenu(true, CloseThisView);

        MagicWeaponListWindow view = GameView<MagicWeaponListWindow>();
        // EventDelegate.Set replaces any existing onClick delegates on the button, which is unlike
        // the += used for the take-on handler.
        EventDelegate.Set(view.magicWeaponButton.onClick, new EventDelegate.Callback(OpenMagicWeapon));
        view.mweaponInfoItem.onTakeOnBtnHandler += OnClickTakeOnBtn;

        //左边操作按钮情况
        view.mweaponInfoItem.IsShowIntensifyBtn = false;
        view.mweaponInfoItem.IsShowTkakeOnBtn = true;
        view.IsMagicWeaponBag = false;
        List<MagicWeapon> mmagicWeaponCardsList = GetGameModule<IMagicWeapon>().mMagicWeaponList;
        // Reset so that the first weapon shown after opening always counts as a change.
        mainMagicWeapon = null;

        ChangeItemCategory(mmagicWeaponCardsList);
    }

    /// <summary>
    /// 处理发送消息的种类
    /// </summary>
    private void ChangeItemCategory(List<MagicWeapon> mmagicWeaponCardsList)
    {
        for (int i = 0; i < mmagicWeaponCardsList.Count; i++)
        {
            if (mmagicWeaponCardsList[i].mTemplate.mMagicWeaponType != MagicWeaponType.MWT_Normal && mmagicWeaponCardsList[i].mOwner == null  && mmagicWeaponCardsList[i].mTemplate.mMagicWeaponType == mMagicWeaponType)
            {
                magicWeaponCards.Add(mmagicWeaponCardsList[i]);
            }
        }
        //重新排序
        magicWeaponCards.Sort(new MagiceWeaponComparer());

        //计算非空数据
        int valCount = magicWeaponCards.FindAll(delegate (MagicWeapon p) { return p.mOwner != null; }).Count;

        // dataSource is the list the window draws. It can hold null entries used as empty cells.
        dataSource = new ArrayList();
        dataSource.AddRange(magicWeaponCards);
        // When valCount is not a multiple of three, nulls are inserted right after the first
        // valCount entries to round that count up to a multiple of three. For example, valCount 4
        // gives 4 % 3 = 1, so nulls go in at indexes 4 and 5; valCount 5 gives a single null at
        // index 5.
        if (valCount % 3 != 0)
        {
            dataSource.Insert(valCount, null);

            if (valCount % 3 == 1)
            {
                dataSource.Insert(valCount + 1, null);
            }
        }

        MagicWeaponListWindow view = GameView<MagicWeaponListWindow>();
        // Passes the padded list together with the real weapon count, valCount and the user's
        // package capacity. SetSelectItemInfo becomes the window's tap callback.
        view.SetData(dataSource, magicWeaponCards.Count, valCount, GetGameModule<IUser>().mUserInfo.mMagicWeaponPackageCapacity, SetSelectItemInfo);

        // With no matching weapons the left pane is left unset and mainMagicWeapon stays null.
        if (magicWeaponCards.Count > 0)
        {
            mainMagicWeapon = magicWeaponCards[0];
            view.SetLeftData(mainMagicWeapon, OnGetBuffInfoHandler, GetMagicWeaponSkillInfo);
            view.SetRightItemSelect(mainMagicWeapon);
        }
    }

    private SkillInfo GetMagicWeaponSkillInfo(int skillId)
    {
        IGenerals generalsModule = GetGameModule<IGenerals>();
        return generalsModule.GetSkillInfo(skillId);
    }

    private void OpenMagicWeapon()
    {
        // The player's level is compared with the duplicate module's open level. Below it, a tip
        // is shown and no request is sent.
        int level = GetGameModule<IMagicWeaponDuplicate>().GetOpenLevel();
        
        if (GetGameModule<IUser>().mUserInfo.mLevel < level)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.lobby_magicWeapon, level);
            return;
        }

        // The handler is subscribed before the request is sent so the reply cannot arrive unheard.
        // The handler removes itself when it runs.
        GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb += OnQueryMagicWeaponDuipicateInfoHandler;
        GetGameModule<IMagicWeaponDuplicate>().SendQueryMagicWeaponDuipicateInfoRequest();
    }

    /// <summary>
    /// 弹出等级不足提示框
    /// </summary>
    private void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        // The format places the module name first, then the description {2}, then the level {1}
        // followed by the level word {3}.
        MessageBox(LanguageMgr.languageData.magicWeaponList_LowLevel, string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'><b>{1}{3}</b></font>", moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
    }

    private void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
    {
        string str = string.Format(LanguageMgr.languageData.op_titleName_open_lv, openLevel, buildName);
        MessageBox(str, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null, true, UIRichText.Direction.Center, false, string.Empty);
    }

    /// <summary>
    /// 去除监听
    /// </summary>
    /// <param name="retCode"></param>
    private void OnQueryMagicWeaponDuipicateInfoHandler(int retCode)
    {
        // The handler unsubscribes first, so each request's reply is handled once whether it
        // succeeded or failed.
        GetGameModule<IMagicWeaponDuplicate>().mOnQueryMagicWeaponDuipicateInfoCb -= OnQueryMagicWeaponDuipicateInfoHandler;

        if (retCode == 0)
        {
            // On success every view except lobbyMenu is closed before the weapon-carbon view is
            // shown.
            CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
            GetController<WeaponCarbonController>(GameViewTag.weaponCarbon).SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// 点击装配按钮
    /// </summary>
    /// <param name="baseEquip"></param>
    public void OnClickTakeOnBtn(MagicWeapon baseEquip)
    {
        // On the MagWepSt path the view stays open after reporting the weapon. On MagWapList the
        // replace handler runs and the view closes. If MagWapList has no replace handler, nothing
        // happens.
        if (mInWay == InWay.MagWepSt)
        {
            if (mOnSelectHandler != null)
                mOnSelectHandler(baseEquip);
        }
        else if (mInWay == InWay.MagWapList && mOnReplcaceHandler != null)
        {
            mOnReplcaceHandler(baseEquip);
            CloseThisView();
        }
    }

    /// <summary>
    /// 小卡片的回调事件
    /// </summary>
    /// <param name="buffId"></param>
    /// <returns></returns>
    public BuffInfo OnGetBuffInfoHandler(int buffId)
    {
        return GetGameModule<IGenerals>().GetBuffInfo(buffId);
    }

    /// <summary>
    /// 点击武将列表回调
    /// </summary>
    public OnSelectHandler OnSelectCallBack
    {
        // Write-only. OnClickTakeOnBtn passes the chosen weapon to it on the MagWepSt path.
        set { mOnSelectHandler = value; }
    }

    /// <summary>
    /// 点击选中武将视图处理
    /// </summary>
    /// <param name="o"></param>
    private void SetSelectItemInfo(object o)
    {
        // Null padding cells and taps on the weapon already shown are ignored, so the panes
        // refresh only on a real change.
        MagicWeapon card = o as MagicWeapon;
        if (card != null && mainMagicWeapon != card)
        {
            mainMagicWeapon = card;
            MagicWeaponListWindow view = GameView<MagicWeaponListWindow>();
            view.SetLeftData(mainMagicWeapon, OnGetBuffInfoHandler, GetMagicWeaponSkillInfo);
            view.SetRightItemSelect(mainMagicWeapon);
        }
    }

    private void CloseThisView()
    {
        // onCloseHandler is cleared after it runs so a second close does not call it again.
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }

    public enum InWay
    {
        MagWapList,     //魔器装配界面
        MagWepSt        //魔器强化界面
    }
    public delegate void OnSelectHandler(BaseEquip baseEquip);
    public delegate void OnReplcaceHandler(MagicWeapon weapon);
    private List<int> GetWeaponIdList()
    {
        List<int> idList = new List<int>();
        int len = magicWeaponCards.Count;
        for (int j = 0; j < len; j++)
        {
            idList.Add(magicWeaponCards[j].mId);
        }
        return idList;
    }

    /// <summary>
    /// Owned weapons come before unowned ones. Among owned weapons, those whose owner has
    /// mGridIndex &gt;= 0 come first. Remaining ties go to OtherComparer, and mOrder false reverses
    /// each step. For example, owned x against unowned y returns -1 in the default order, so x
    /// sorts first.
    /// </summary>
    private class MagiceWeaponComparer : IComparer<MagicWeapon>
    {
        private bool mOrder;
        public MagiceWeaponComparer(bool order = true)
        {
            mOrder = order;
        }
        public int Compare(MagicWeapon x, MagicWeapon y)
        {
            if (x.mOwner != null && y.mOwner == null)
            {
                return mOrder ? -1 : 1;
            }
            else if (y.mOwner != null && x.mOwner == null)
            {
                return mOrder ? 1 : -1;
            }
            else if (x.mOwner != null && y.mOwner != null)
            {
                if (x.mOwner.mGridIndex >= 0 && y.mOwner.mGridIndex < 0)
                {
                    return mOrder ? -1 : 1;
                }
                else if (y.mOwner.mGridIndex >= 0 && x.mOwner.mGridIndex < 0)
                {
                    return mOrder ? 1 : -1;
                }
                else
                {
                    return OtherComparer(x, y);
                }
            }

            return OtherComparer(x, y);
        }

        /// <summary>
        /// In the default order, higher GetPower comes first, then higher mQua, then higher mLevel,
        /// then the lower template id, then the higher mId. For example, with equal power and
        /// quality and levels 5 and 3, the level-5 weapon comes first.
        /// </summary>
        private int OtherComparer(MagicWeapon x, MagicWeapon y)
        {
            if (x.GetPower() == y.GetPower())
            {
                if (x.mQua == y.mQua)
                {
                    if (x.mLevel == y.mLevel)
                    {
                        if (x.mTemplate.mTemplateId == y.mTemplate.mTemplateId)
                        {
                            return mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId);
                        }
                        else
                        {
                            return mOrder ? x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId) : -x.mTemplate.mTemplateId.CompareTo(y.mTemplate.mTemplateId);
                        }
                    }
                    else
                    {
                        return mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel);
                    }
                }
                else
                {
                    return mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua);
                }
            }
            else
            {
                return mOrder ? -x.GetPower().CompareTo(y.GetPower()) : x.GetPower().CompareTo(y.GetPower());
            }
        }
    }
}
