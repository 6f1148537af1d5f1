/*
 * Runs the arena defeat screen. RegistCallback makes OnFinishArenaHandler the arena module's
 * challenge-finished callback. On a successful loss, that handler copies the opponent, rewards and
 * level data into fields through SetShowData and then activates the view. OnOpenView reads those
 * fields to fill ArenaNormalFailedWindow and binds every button, and OnCloseView unbinds them. The
 * fields must be set before the view opens, because OnOpenView dereferences mOpp without a check.
 * Most buttons leave the screen by switching the state machine to Lobby with a target view tag.
 */
using UnityEngine;

public class ArenaNormalFailedController : GameUIController
{
    public ArenaNormalFailedController()
    {
    }

    ArenaUserPreShowInfo mOpp;
    int mAddExp;
    int mAddMoney;
    int mAddHonor;
    string mEnemyName;
    int mEnemyPower;
    int mPreLv;
    int mPreExp;
    int mAfLv;
    long mReplayId;
    MatchType mMatchType;
    ArenaTargetType mType;
    SnatchTreasureTarget mSopp;

    protected override void OnOpenView()
    {
        CoverMask(true);
        // Plain assignment replaces any share callback the chat module already held. OnCloseView
        // removes it again with -=.
        GetGameModule<IChat>().mOnShareFightReplayCb = OnShareFightReplayCb;

        IUser userMd = GetGameModule<IUser>();
        ArenaNormalFailedWindow window = GameView<ArenaNormalFailedWindow>();
        EventDelegate.Set(window.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Set(window.targetInfoBt.onClick, OnShowTargetInfoHandler);
        EventDelegate.Set(window.damageInfoBtn.onClick,OnClickDamageInfoBtnHandler);
        EventDelegate.Set(window.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Set(window.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Set(window.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Set(window.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Set(window.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Set(window.formationBtn.onClick, OnClickFormationBtn);
        EventDelegate.Set(window.sendInfoBt.onClick, OnClickReportBtn);
        // The window copies this delegate into its experience bar inside SetData, so it has to be
        // assigned before the SetData calls below.
        window.onGetCurrentLevelUpExpHandler = OnGetCurLevelUpHandler;

        // A user opponent's power comes from mOpp.mPvpInfo.GetPower(). Any other target type falls
        // to the else branch and uses mOpp.mRobot.mShowPower.
        if (mType == ArenaTargetType.ATT_User)
        {
            window.SetData(mAddExp, mAddMoney, mAddHonor, userMd.mUserInfo.mName, userMd.GetPower(), mOpp.mName, mOpp.mPvpInfo.GetPower(), mPreExp, mPreLv, userMd.mUserInfo.mMainGeneralsCard.mQua, mOpp.mMainCard.mQua,mType);
        }
        else
        {
            window.SetData(mAddExp, mAddMoney, mAddHonor, userMd.mUserInfo.mName, userMd.GetPower(), mOpp.mName, mOpp.mRobot.mShowPower, mPreExp, mPreLv, userMd.mUserInfo.mMainGeneralsCard.mQua, mOpp.mMainCard.mQua,mType);
        }

        // The post-battle level mAfLv decides the lock state. For example, with mAfLv 20 and an
        // open level of 25, IsShowOpenLvLable returns true, so the window disables the button and
        // shows the level label.
        window.SetSoulBtnSate(IsShowOpenLvLable(mAfLv,GetGameModule<ICultivation>().GetOpenLevel()),GetGameModule<ICultivation>().GetOpenLevel());
        window.SetFamousBtnState(IsShowOpenLvLable(mAfLv, GetGameModule<IFamousGeneral>().GetOpenLevel()), GetGameModule<IFamousGeneral>().GetOpenLevel());
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        IChat chatMd = GetGameModule<IChat>();
        chatMd.mOnShareFightReplayCb -= OnShareFightReplayCb;
        ArenaNormalFailedWindow window = GameView<ArenaNormalFailedWindow>();
        EventDelegate.Remove(window.backBt.onClick, OnGoBackToArenaHandler);
        EventDelegate.Remove(window.targetInfoBt.onClick, OnShowTargetInfoHandler);
        EventDelegate.Remove(window.damageInfoBtn.onClick, OnClickDamageInfoBtnHandler);
        EventDelegate.Remove(window.generalBtn.onClick, OnClickGeneralBtn);
        EventDelegate.Remove(window.equipBtn.onClick, OnClickEquipBtn);
        EventDelegate.Remove(window.weaponBtn.onClick, OnClickWeaponBtn);
        EventDelegate.Remove(window.sendInfoBt.onClick, OnClickReportBtn);
        EventDelegate.Remove(window.soulBtn.onClick, OnClickSoulBtn);
        EventDelegate.Remove (window.famousBtn.onClick, OnClickFamousBtn);
        EventDelegate.Remove (window.formationBtn.onClick, OnClickFormationBtn);

        window.onGetCurrentLevelUpExpHandler -= OnGetCurLevelUpHandler;
    }

    /// <summary>
    /// Feeds the window's experience bar the experience needed at level lev, taken from the user
    /// module.
    /// </summary>
    int OnGetCurLevelUpHandler(int lev)
    {
        return GetGameModule<IUser>().GetUserSpecialLevelUpgradeNeedExp(lev);
    }

    #region 定义协议
    /// <summary>
    /// 注册销毁回调函数
    /// </summary>
    public void RegistCallback()
    {
        IArena arenaMd = GetGameModule<IArena>();
        // This is an assignment, not +=. ArenaNormalWinController.RegistCallback assigns the same
        // field, so whichever controller registers last receives the result.
        arenaMd.mOnFinishArenaChallengeCB = OnFinishArenaHandler;
    }

    /// <summary>
    /// 销毁回调函数
    /// </summary>
    public void UnRegistCallback()
    {
        IArena arenaMd = GetGameModule<IArena>();
        arenaMd.mOnFinishArenaChallengeCB -= OnFinishArenaHandler;
    }

    /// <summary>
    /// Error code 0 means success; any other code goes to ProcessErrorCode. levInfo is dereferenced
    /// on the success path, so it must not be null there.
    /// </summary>
    void OnFinishArenaHandler(int error_code, ArenaUserPreShowInfo opp, bool win, int add_exp, int add_silver, int add_honor, ResourceRewardInfo get_rewards, System.Collections.Generic.List<ResourceRewardInfo> show_rewards, LevelUpShowInfo levInfo, int addRank,long shareReplayId, int maxRankReward)
    {
        if (error_code == 0)
        {
            if (!win)
            {
                // Kept for OnClickReportBtn, which shares this replay to world chat.
                mReplayId = shareReplayId;

                SetShowData(opp, add_exp, add_silver, add_honor, levInfo.mPreLev, levInfo.mPreExp, levInfo.mAfterLev,opp.mTargetType);
                SetViewActive(true);
            }
            // This check sits outside the !win branch. The level-up popup therefore opens whenever
            // the level changed, on a win as well as a loss.
            if (levInfo.mPreLev != levInfo.mAfterLev)
            {
                LevelUpController controller = GetController<LevelUpController>(GameViewTag.levelUp);
                controller.SetLevelInfo(levInfo);
                controller.SetViewActive(true);
            }
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }
    #endregion


    #region 设置看UI的数据
    /// <summary>
    /// Only copies values into fields for the next OnOpenView. Nothing is sent or drawn here.
    /// </summary>
    void SetShowData(ArenaUserPreShowInfo opp, int add_exp, int add_silver, int add_honor, int preLv,int preExp, int afLv,ArenaTargetType type)
    {
        mOpp = opp;
        mAddExp = add_exp;
        mAddMoney = add_silver;
        mAddHonor = add_honor;
        mPreLv = preLv;
        mPreExp = preExp;
        mAfLv = afLv;
        mType = type;
    }
    #endregion


    #region 界面回调

    /// <summary>
    /// Returns to the lobby with the arena view selected.
    /// </summary>
    void OnGoBackToArenaHandler()
    {
        LobbyStateParam param = new LobbyStateParam();
        param.ViewTag = GameViewTag.arena;
        GameApp.Inst.StateMgr.SwitchState(GameStateType.Lobby, param);
    }
    void OnShowTargetInfoHandler()
    {
        // Needs mOpp.mPvpInfo. For robot targets the window hides this button.
        PlayerInfoController controller = GetController<PlayerInfoController>(GameViewTag.playerInfo);
        controller.pvpTargetUserInfo = mOpp.mPvpInfo;
        controller.SetViewActive(true);
    }
    bool IsShowOpenLvLable(int afLv,int needLv){
        // Uses a strict comparison, so reaching exactly the open level counts as unlocked.
        return afLv < needLv;
    }
    void OnClickReportBtn()
    {
        IChat chatMd = GetGameModule<IChat>();
        // Shares the stored replay to the world channel, tagged as an arena replay with the
        // opponent's user id. The reply comes back through OnShareFightReplayCb.
        chatMd.SendShareFightReplayeRequest(ChatChannel.CC_World, mReplayId, ReplayFromType.RFT_Arena, mOpp.mUserId);
    }

    public void OnShareFightReplayCb(int ret)
    {
        // A return of 0 shows the success tip and disables the send button. Any other value goes
        // to ProcessErrorCode.
        if (ret == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.mail_sendMessageSuccess);
            GameView<ArenaNormalFailedWindow>().SetSendInfoButtonState();
        }
        else
        {
            ProcessErrorCode(ret);
        }
    }
    void OnReplayHandler()
    {
        GetGameModule<IArena>().PlayReplay();
    }

    void OnClickGeneralBtn(){
        LobbyStateParam param = new LobbyStateParam ();
        param.ViewTag = GameViewTag.bag;
        GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
    }
    void OnClickEquipBtn(){
        LobbyStateParam param = new LobbyStateParam ();
        param.ViewTag = GameViewTag.equipBag;
        // The equip and weapon buttons differ only in view tag and in EquipIndex, 0 here and 1 for
        // weapons.
        param.EquipIndex = 0;
        GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
    }
    void OnClickWeaponBtn(){
        LobbyStateParam param = new LobbyStateParam ();
        param.ViewTag = GameViewTag.magicWeapoList;
        param.EquipIndex = 1;
        GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
    }
    void OnClickSoulBtn(){
        LobbyStateParam param = new LobbyStateParam ();
        param.ViewTag = GameViewTag.fightSpiritBag;
        GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
    }
    void OnClickFamousBtn(){
        // Unlike SetFamousBtnState, which uses the post-battle level, this reads the user's
        // current level from the user module. While the player is below the open level, a
        // formatted tip shows the feature title ({0}), the open level ({1}) and two language
        // strings ({2}, {3}), and the method returns.
        if (GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mLevel< GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel()) {
            ShowMessageTip(string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}：<font size='24'>{1}{3}</font>",LanguageMgr.languageData.op_titleName_chaoshenge,
                GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().GetOpenLevel(),LanguageMgr.languageData.lmtAct_player,LanguageMgr.languageData.lmtAct_open));
            return;
        }
        // Once the feature is open, it navigates only when the player owns at least one entry in
        // mFamousGeneralList. Otherwise it shows a hint.
        if (GameApp.Inst.ModuleMgr.GetModule<IFamousGeneral>().mFamousGeneralList.Count > 0) {
            LobbyStateParam param = new LobbyStateParam ();
            param.ViewTag = GameViewTag.famousGeneralOperate;
            GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
        } else {
            ShowMessageTip(LanguageMgr.languageData.propItem_cant_int_famous_hint);
        }
    }
    void OnClickFormationBtn(){
        LobbyStateParam param = new LobbyStateParam ();
        param.ViewTag = GameViewTag.formation;
        GameApp.Inst.StateMgr.SwitchState (GameStateType.Lobby, param);
    }

    void OnClickDamageInfoBtnHandler()
    {
        // Opens the battle damage statistics view.
        BattleDamageStatsController controller = GetController<BattleDamageStatsController>(GameViewTag.damageStats);
        controller.SetViewActive(true);
    }
    
    #endregion

    public void SetType(MatchType type)
    {
        mMatchType = type;
    }
}
