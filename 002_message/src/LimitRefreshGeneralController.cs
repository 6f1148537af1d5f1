/*
 * Drives the limited-time general draw screen. It binds the window's buttons to the rule, ranking,
 * reward-preview and draw actions, and fills the window from the ILimitRefresh module's current
 * draw data. Free and gold-or-score draws are requested directly, while the gold button opens
 * LimitRefreshGeneralSelectController to choose a draw. Server replies come back through the
 * module callbacks that OnOpenView subscribes and OnCloseView removes, and OnRefreshGeneralCb then
 * picks the single or multi result view, sometimes after a reveal effect. The result views also
 * attach OnRefreshGeneralCb, so repeat draws made there are handled here too.
 */
using System.Collections.Generic;
using UnityEngine;

public class LimitRefreshGeneralController :GameUIController 
{
    /// <summary>
    /// Quality threshold for the draw reply: if the first drawn general has mQua of 12 or more, the
    /// reveal effect plays before the result view opens.
    /// </summary>
    public static int GOODS_CARD_QUA = 12;

    protected override void OnOpenView()
    {
        // Button bindings go in before the module callbacks and the first RefreshData, so the
        // window is wired before it is filled. OnCloseView undoes the same steps in reverse.
        RegisteredEvent();
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnQueryRefreshRankInfoCb += OnQueryRefreshRankInfoCb;
        limitRefreshMoudle.mOnRefreshGeneralCb += OnRefreshGeneralCb;
        RefreshData();
    }

    protected override void OnCloseView()
    {
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        limitRefreshMoudle.mOnQueryRefreshRankInfoCb -= OnQueryRefreshRankInfoCb;
        limitRefreshMoudle.mOnRefreshGeneralCb -= OnRefreshGeneralCb;
        UnRegisteredEvent();
    }

    public void RegisteredEvent()
    {
        LimitRefreshGeneralWindow window = GameView<LimitRefreshGeneralWindow>();
        // NGUI's EventDelegate.Set replaces each button's click list instead of adding to it, so
        // opening the view again does not stack handlers.
        EventDelegate.Set(window.ruleBtn.onClick, OnRGRuleClickHandler);
        EventDelegate.Set(window.rankingBtn.onClick, SendQueryRefreshRankInfoRequest);
        EventDelegate.Set(window.rewardPreviewardBtn.onClick, OpenRewardPreviewardWinow);
        EventDelegate.Set(window.freeBtn.onClick,RefreshGeneralByFree);
        EventDelegate.Set(window.goldBtn.onClick, RefreshGeneralByGold);
        EventDelegate.Set(window.IntegralBtn.onClick, RefreshGeneralByIntegral);
        // Lets the window ask to be filled again through RefreshData. UnRegisteredEvent removes
        // this again.
        window.mFreshDataHandler += RefreshData;
    }

    public void UnRegisteredEvent()
    {
        LimitRefreshGeneralWindow window = GameView<LimitRefreshGeneralWindow>();
        EventDelegate.Remove(window.ruleBtn.onClick, OnRGRuleClickHandler);
        EventDelegate.Remove(window.rankingBtn.onClick, SendQueryRefreshRankInfoRequest);
        EventDelegate.Remove(window.rewardPreviewardBtn.onClick, OpenRewardPreviewardWinow);
        EventDelegate.Remove(window.freeBtn.onClick, RefreshGeneralByFree);
        EventDelegate.Remove(window.goldBtn.onClick, RefreshGeneralByGold);
        EventDelegate.Remove(window.IntegralBtn.onClick, RefreshGeneralByIntegral);
        window.mFreshDataHandler -= RefreshData;    
    }

    /// <summary>
    /// Hides this screen and reactivates the lobby main view.
    /// </summary>
    private void OnCloseHandler()
    {
        SetViewActive(false);
        GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    private void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        // The placeholders are filled out of order: {0} is the module name in the styled font, {2}
        // is the localized open-level label and {1} is the level in a larger size. So name X and
        // level 30 read as X, label, 30. The only button uses the pveRewardBox_known text and just
        // closes the box.
        MessageBox(LanguageMgr.languageData.lmtAct_level_unenough, string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}：<font size='24'>{1}</font>", moduleName, openLevel,LanguageMgr.languageData.lmtAct_open_level_desc),
        new ControllerVoidDelegate(CloseMessageBox), false, null, LanguageMgr.languageData.pveRewardBox_known.ToString(), string.Empty);
    }

    private void ShowNewLevelLimitTips(string buildName, int openLevel,string info)
    {
        // Builds the title as the player label, then Lv. with the level, then the open label
        // followed by the building name. For example, level 20 and name B give label, Lv.20, open
        // label plus B. The info text becomes the body in its own font.
        string content = string.Format("<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>", openLevel, buildName,LanguageMgr.languageData.lmtAct_player,LanguageMgr.languageData.lmtAct_open);
        MessageBox(content, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info),
        new ControllerVoidDelegate(CloseMessageBox), false, null, LanguageMgr.languageData.pveRewardBox_known.ToString(), string.Empty);
    }

    private void RefreshData()
    {
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        LimitRefreshGeneralWindow window = GameView<LimitRefreshGeneralWindow>();   
        // Hands the window the module's current draw data, with
        // CardLogicController.HandleClickSmallItem as the click handler for its small items. This
        // runs on open, whenever the window raises mFreshDataHandler, and after a successful rank
        // query.
        window.SetData(limitRefreshMoudle.mCurRefreshGeneral, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
    }

    private void OpenRewardPreviewardWinow()
    {
        // Copies the rank rewards and score rewards of the current draw data onto the preview
        // controller before activating it.
        List<LimitRefreshRankOneRewardTemplate> infos = GetGameModule<ILimitRefresh>().mCurRefreshGeneral.mLimitRefreshRankReward;
        LimitRGRewardPreviewController rgpCtrl = GetController<LimitRGRewardPreviewController>(GameViewTag.limitRGRewardPreview);
        rgpCtrl.RinkingInfos = infos;
        rgpCtrl.ScoreRewards = GetGameModule<ILimitRefresh>().mCurRefreshGeneral.mScoreRewards;
        rgpCtrl.SetViewActive(true);
    }

    private void RefreshGeneralByFree()
    {
        // The free button sends LRT_Free and the integral button below sends LRT_GoldAndScore.
        // Neither checks the diamond balance here.
        SendRefreshGeneralRequest(LimitRefreshType.LRT_Free);       
    }

    private void RefreshGeneralByIntegral()
    {
        SendRefreshGeneralRequest(LimitRefreshType.LRT_GoldAndScore);             
    }

    private void RefreshGeneralByGold()
    {
        // The gold button sends no request itself. It hands the current draw data to the select
        // view, which checks the cost and sends the chosen type.
        LimitRefreshGeneralSelectController ctl = GetController<LimitRefreshGeneralSelectController>(GameViewTag.limitRefreshGeneralSelect);
        ctl.mRefreshGeneral = GetGameModule<ILimitRefresh>().mCurRefreshGeneral;
        ctl.SetViewActive(true);
    }

    private void OnRGRuleClickHandler()
    {
        RuleController ruleCtrl = GetController<RuleController>(GameViewTag.rule);
        ruleCtrl.title = LanguageMgr.languageData.activity_LimitRGRule_Title;
        ruleCtrl.content = LanguageMgr.languageData.activity_LimitRGRule_Desc;
        ruleCtrl.SetViewActive(true);
    }

    private void SendRefreshGeneralRequest(LimitRefreshType type)
    {
        // Every draw request goes through the module, and the reply comes back through
        // mOnRefreshGeneralCb.
        GetGameModule<ILimitRefresh>().SendRefreshGeneralRequest(type);
    }

    private void SendQueryRefreshRankInfoRequest()
    {
        ILimitRefresh limitRefreshMoudle = GetGameModule<ILimitRefresh>();
        // The reply arrives in OnQueryRefreshRankInfoCb, which opens the ranking view.
        limitRefreshMoudle.SendQueryRefreshRankInfoRequest();
    }

    #region call_back

    /// <summary>
    /// Handles every draw reply. A nonzero error_code goes to ProcessErrorCode and nothing opens.
    /// On success, the first draw decides whether the reveal effect plays. Free and GoldAndScore
    /// draws end in the single result view and LRT_Multi ends in the multi result view. Any other
    /// draw type opens nothing.
    /// </summary>
    public void OnRefreshGeneralCb(int error_code, LimitRefreshType draw_type, List<ResourceRewardInfo> draws, int rewar_silver, int reward_score)
    {
        if (error_code == 0)
        {
            // Called with the game guide tag before any result view opens.
            CloseAllView(GameViewTag.gameGuide);
            GeneralsTemplate drawTmp = GetDrawGeneralsTemplate(draws);
            switch (draw_type)
            {
                case LimitRefreshType.LRT_Free:
                case LimitRefreshType.LRT_GoldAndScore:
                    // For example, a first draw with mQua 12 plays the effect and opens the result
                    // from the effect's mOnOpenWindowHandler, which also tells the guide the get
                    // animation finished. A first draw with mQua 11 skips both and opens the
                    // result at once.
                    if (drawTmp.mQua >= GOODS_CARD_QUA)
                    {
                        RefreshGeneralResultEffectController resultEffectCtrl = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);
                        resultEffectCtrl.generalsTemplate = drawTmp;
                        resultEffectCtrl.mOnOpenWindowHandler = () =>
                        {
                            LimitRefreshGeneralResultController resultCtrl = GetController<LimitRefreshGeneralResultController>(GameViewTag.limitrefreshGeneralResult);
                            // The reply data is stored on the result controller before
                            // SetViewActive, because its OnOpenView reads draws and takes the
                            // first one.
                            resultCtrl.draws = draws;
                            resultCtrl.rewar_silver = rewar_silver;
                            resultCtrl.reawr_score = reward_score;
                            resultCtrl.SetViewActive(true);
                            GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.generalGetAniComplete);
                        };
                        resultEffectCtrl.SetViewActive(true);
                    }
                    else
                    {
                        LimitRefreshGeneralResultController resultCtrl = GetController<LimitRefreshGeneralResultController>(GameViewTag.limitrefreshGeneralResult);
                        resultCtrl.draws = draws;
                        resultCtrl.rewar_silver = rewar_silver;
                        resultCtrl.reawr_score = reward_score;
                        resultCtrl.SetViewActive(true);
                    }

                    break;

                case LimitRefreshType.LRT_Multi:
                    // Gives the same template as above, looked up again from the first draw.
                    drawTmp = GetDrawGeneralsTemplate(draws);
                    if (drawTmp.mQua >= GOODS_CARD_QUA)
                    {
                        RefreshGeneralResultEffectController resultEffectCtrl = GetController<RefreshGeneralResultEffectController>(GameViewTag.refreshGeneralResultEffect);
                        resultEffectCtrl.generalsTemplate = drawTmp;
                        resultEffectCtrl.mOnOpenWindowHandler = () =>
                        {
                            // Clears itself on its first run, so the handler does not stay on the
                            // shared effect controller for a later effect.
                            resultEffectCtrl.mOnOpenWindowHandler = null;
                            LimitRefreshGeneralMultResultController resultCtrl = GetController<LimitRefreshGeneralMultResultController>(GameViewTag.limitrefreshGeneralMultResult);
                            resultCtrl.draws = draws;
                            resultCtrl.rewar_silver = rewar_silver;
                            resultCtrl.reward_score = reward_score;
                            // Starts the multi result on card 0. The multi result view's own
                            // effect callback changes this index when it reopens.
                            resultCtrl.mSelectIndex = 0;
                            resultCtrl.SetViewActive(true);
                        };
                        resultEffectCtrl.SetViewActive(true);
                    }
                    else
                    {
                        LimitRefreshGeneralMultResultController resultCtrl = GetController<LimitRefreshGeneralMultResultController>(GameViewTag.limitrefreshGeneralMultResult);
                        resultCtrl.draws = draws;
                        resultCtrl.rewar_silver = rewar_silver;
                        resultCtrl.reward_score = reward_score;
                        resultCtrl.mSelectIndex = 0;
                        resultCtrl.SetViewActive(true);
                    }
                    break;
            }
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }


    /// <summary>
    /// Looks up the general template of the first drawn item only, so draws must hold at least one
    /// entry.
    /// </summary>
    GeneralsTemplate GetDrawGeneralsTemplate(List<ResourceRewardInfo> draws)
    {
        return GetGameModule<IGenerals>().GetGeneralsTemplate(draws[0].mTemplateId);     
    }

    /// <summary>
    /// On success, refreshes this window's data and then opens the ranking view with the returned
    /// list. Any other code goes to ProcessErrorCode.
    /// </summary>
    public void OnQueryRefreshRankInfoCb(int error_code, List<LimitRefreshScoreRank> infos)
    {
        if (error_code == 0)
        {
            RefreshData();
            LimitRGRankingController rgpCtrl = GetController<LimitRGRankingController>(GameViewTag.limitRefreshGeneralRank);
            rgpCtrl.RinkingInfos = infos;
            rgpCtrl.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(error_code);
        }
    }

    #endregion call_bak
}
