/*
 * Controls the catastrophe screen. On open it routes the module's finish and one-key callbacks to
 * one handler, builds the window from the open node and its neighbours, and wires the rule and
 * one-key buttons. Clicking the open node or the one-key button checks stars and money, and for
 * one-key the VIP level too, before sending a request. A successful reply stores the attribute and
 * special-reward data, locks input and plays an effect stage chosen from the node count and the
 * active items. When the effect ends, the stored data is shown, an optional reward popup opens and
 * the window is rebuilt.
 */
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;

public class DisasterController : GameUIController
{
    /// <summary>
    /// Refreshed from the user info on each InitWindow run and compared against the star cost.
    /// </summary>
    private int starTotalNum = 0;
    /// <summary>
    /// Holds the middle entry of the shown list, which is the node that can be attempted. It is
    /// null when only one node is shown, which makes the one-key button report that everything is
    /// passed.
    /// </summary>
    private Catastrophe curDisaster = null;
    private ICatastrophe module;
    public ControllerVoidDelegate onCloseHandler;
    //最新的属性
    private List<AttrShowAddValue> mInfo;
    private CatastropheSpecialRewardInfo mSpe_rd;
    /// <summary>
    /// Makes the two effect objects move only once per opening; OnOpenView resets it to false.
    /// </summary>
    private bool hasDisasEffectExcute;

    protected override void OnCloseView()
    {
        base.OnCloseView();
        // Both module callbacks point to the same handler, so both are removed here.
        module.mOnFinishCatastropheUICb -= OnFinishCatastropheUICb;
        module.mOnOneKeyCatastropheCb -= OnFinishCatastropheUICb;

        DisasterWindow window = GameView<DisasterWindow>();
        EventDelegate.Remove(window.mRuleBtn.onClick,OnRuleBtnClick);
        EventDelegate.Remove(window.oneKeyBtn.onClick, OnOneKeyBtnClick);
        window.Dispose();
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, CloseThisView);
        module = GetGameModule<ICatastrophe>();
        // Single and one-key finishes both end in the same effect path.
        module.mOnFinishCatastropheUICb = OnFinishCatastropheUICb;
        module.mOnOneKeyCatastropheCb = OnFinishCatastropheUICb;
        InitWindow();
        DisasterWindow window = GameView<DisasterWindow>();
        EventDelegate.Set(window.mRuleBtn.onClick, OnRuleBtnClick);
        EventDelegate.Set(window.oneKeyBtn.onClick, OnOneKeyBtnClick);
        // The window receives InitWindow and UnLockUI to call when its attribute tweens end.
        window.SetEventDelegate(InitWindow, UnLockUI);
        window.HavePlayEffect = false;
        window.IsAdd = false;
        hasDisasEffectExcute = false;
        
    }

    private void OnRuleBtnClick()
    {
        RuleController ctrl = GetController<RuleController>(GameViewTag.rule);
        ctrl.title = LanguageMgr.languageData.disaster_DisasterIntroduceTittle;
        ctrl.content = string.Format(LanguageMgr.languageData.disaster_DisasterIntroduceContent, module.GetOneKeyNeedVipLevel());
        ctrl.SetViewActive(true);
    }

    private void InitWindow()
    {
        starTotalNum = GetGameModule<IUser>().mUserInfo.mCatastropheStar;
        List<Catastrophe> tipNodes = GetDisastersShowed(module);

        DisasterWindow window = GameView<DisasterWindow>();
        // Two or more nodes mean an open node was found, with its predecessor at index 0 and the
        // open node at index 1. A single node is the fallback last entry, shown with the first
        // argument true and no click or effect handlers.
        if (tipNodes!=null && tipNodes.Count > 1 )
        {
            curDisaster = tipNodes[1];
            int mNeedAwakenGeneralTempateID = 0;
            Catastrophe nextSpecialRewardCatastrophe = module.GetNextSpecialRewardCatastrophe(out mNeedAwakenGeneralTempateID);
            window.SetData(false, GetGameModule<IUser>().mUserInfo.mMainGeneralsCard, starTotalNum, module.mHasAddAttr, GetDisastersShowed(module),
            curDisaster, nextSpecialRewardCatastrophe, mNeedAwakenGeneralTempateID, OnClickItemHandler, OnEffectOverHandler);
        }
        else
        {
            curDisaster = null;
            window.SetData(true, GetGameModule<IUser>().mUserInfo.mMainGeneralsCard, starTotalNum,module.mHasAddAttr,tipNodes,null,null,-1,null,null);
        }
    }

    /// <summary>
    /// 选择该灾厄显示的三个星图
    /// </summary>
    /// <param name="module"></param>
    /// <returns></returns>
    private List<Catastrophe> GetDisastersShowed(ICatastrophe module)
    {
        // Takes the first node with open status and returns its predecessor, the node itself, and
        // its successor if there is one, so the result has two or three entries. For an open
        // fourth node followed by a fifth, it gives third, fourth, fifth. When no node is open it
        // returns only the last node, so the module's list must not be empty.
        List<Catastrophe> ctps = module.mCatastropheList;
        List<Catastrophe> ctress = new List<Catastrophe>();
        for (int i = 0; i < ctps.Count; i++)
        {
            Catastrophe ct = ctps[i];

            if (ct.mStatus == CatastropheStatus.CS_Open)
            { 
                ctress.Add(ct.mPreCatastrophe);
                ctress.Add(ct);
                if (ct.mNextCatastrophe != null)
                {
                    ctress.Add(ct.mNextCatastrophe);
                }
                break;
            }
        }
        if (ctress.Count == 0)
        {
            ctress.Add(ctps[ctps.Count - 1]);
        }
        return ctress;
    }

    private void OnFinishCatastropheUICb(int retCode, List<AttrShowAddValue> info,CatastropheSpecialRewardInfo spe_rd)
    {
        // Any nonzero code skips the effect and goes to the shared error handling.
        if (retCode == 0)
        {
            mInfo = info;
            mSpe_rd = spe_rd;
            // Input stays locked until UnLockUI runs from the attribute tween's finish callback.
            LockUI();
            //隐藏底板
			//注意这里的设置顺序，效果中一些NGUI对象的激活状态的动态设置要
			//在它此时本身的激活状态下进行（如果它此时是非激活状态就不去激活，
			//激活的时机要在到了该效果时第一次去激活它，在此之后的激活时间都
			//在是在这个效果中去控制）
            DisasterWindow window = GameView<DisasterWindow>();
            window.SetDisasterItem(false);
            window.HavePlayEffect = true;

            List<Catastrophe> tipNodes = GetDisastersShowed(module);
            // Three nodes mean the open node has a successor. The effect then starts from the
            // first stage if item 1 is inactive, or the center stage if it is active. With two
            // nodes, the last stage is used, or lastFirst when item 3 is active.
            if (tipNodes.Count >= 3)
            {
                // Gives the effect label the name of the upcoming node.
                window.effectLabel.SetItem3(tipNodes[2].mTemplate.mName);
                if (!window.mDisasterItem1.gameObject.activeInHierarchy)
                {
                    window.DisasEffect.timeState = DisasterEffectData.PlayTimeState.first;
                    window.effectLabel.timeState = DisasterEffectData.PlayTimeState.first;
                    window.DisasEffect.Excute();
                }
                else
                {
                    window.DisasEffect.timeState = DisasterEffectData.PlayTimeState.center;
                    window.effectLabel.timeState = DisasterEffectData.PlayTimeState.center;
                    window.DisasEffect.Excute();
                }
            }
            else
            {
                if (!window.mDisasterItem3.gameObject.activeInHierarchy)
                {
                    window.DisasEffect.timeState = DisasterEffectData.PlayTimeState.last;
                    window.effectLabel.timeState = DisasterEffectData.PlayTimeState.last;
                    window.DisasEffect.Excute();
                }
                else
                {
                    window.DisasEffect.timeState = DisasterEffectData.PlayTimeState.lastFirst;
                    window.effectLabel.timeState = DisasterEffectData.PlayTimeState.lastFirst;
                    window.DisasEffect.Excute();
                }
            }

            // Guarded by hasDisasEffectExcute, so these positions are applied once per opening of
            // the view.
            if (!hasDisasEffectExcute)
            {
                window.DisasEffect.first01_effect.transform.localPosition = new Vector3(-0.036f, 1.03f, 2.972f);
                window.DisasEffect.first00_effect.transform.localPosition = new Vector3(4.062f, -0.03600001f, -0.001000166f);
                hasDisasEffectExcute = true;
            }
            LogWrapper.LogInfo(window.DisasEffect.timeState.ToString());
            NGUITools.SetActive(window.disasterItems, false);
            window.effectLabel.startPlay = true;
            // No window callback is passed, so only UnLockUI runs when the tweens end. The rebuild
            // happens later in FinishCatastropheUI.
            window.PlayAttrEffect(null,UnLockUI);
        }
        else
        {
            this.ProcessErrorCode(retCode);
        }
    }

    /// <summary>
    /// 动画完成的回调--快速完成的回调
    /// </summary>
    private void FinishCatastropheUI(List<AttrShowAddValue> info, CatastropheSpecialRewardInfo spe_rd)
    {
        // Runs when the effect ends, using the data saved by the success callback. It shows any
        // new attributes and opens the reward popup when special rewards exist. The window is
        // rebuilt at the end, after that popup has been opened.
        DisasterWindow window = GameView<DisasterWindow>();

        if (info != null && info.Count > 0)
        {
            window.ShowUpdateAttrs(info);
        }

        if (spe_rd!=null)
        {
            //武将停靠
            window.StopAvatarAnimation();
            //打开奖励界面
            DisasterOtherRewardController ctrl = GetController<DisasterOtherRewardController>(GameViewTag.disasterOtherReward);
            ctrl.otherReward = spe_rd;
            // When the reward popup closes, the avatar animation stopped above is restored.
            ctrl.onCloseHandler = () =>
            {
                ResetAvatarAnimation();
            };
            ctrl.SetViewActive(true);
        }
        InitWindow();
    }

    private void ResetAvatarAnimation()
    {
        DisasterWindow window = GameView<DisasterWindow>();
        window.ResetAvatarAnimation();
    }

    /// <summary>
    /// 点击item的回调，这个点回调的都是活着的，可能是开启状态也可能是通过状态
    /// </summary>
    /// <param name="disaster"></param>
    private void OnClickItemHandler(Catastrophe disaster)
    {
        // For an open node, the star and money costs are read from curDisaster, the open node
        // picked by InitWindow. Missing money opens the money prompt instead of a tip. The request
        // uses the clicked node's template id.
        switch (disaster.mStatus)
        {
            case CatastropheStatus.CS_Open:
                if(starTotalNum < curDisaster.mTemplate.mCostStar)
                {
                    ShowMessageTip(LanguageMgr.languageData.disaster_starNoFull);
                    return;
                }
                if (GetGameModule<IUser>().mUserInfo.mMoney.Value < curDisaster.mTemplate.mCostMoney)
                {
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).OpenMoneyConfirmWindow(true, curDisaster.mTemplate.mCostMoney);
                    return;
                }
                module.SendFinishCatastropheRequest(disaster.mTemplate.mTemplateId);
                break;
            case CatastropheStatus.CS_Lock:
                ShowMessageTip(LanguageMgr.languageData.disaster_passBefore);
                break;
            case CatastropheStatus.CS_Pass:
                ShowMessageTip(LanguageMgr.languageData.disaster_passThis);
                break;
        }
        
    }
    

    /// <summary>
    /// 动画结束
    /// </summary>
    private void OnEffectOverHandler()
    {
        //模型停靠
        FinishCatastropheUI(mInfo,mSpe_rd);
        // Once the stored result is shown, the items hidden for the effect come back and the
        // effect label is stopped and hidden.
        DisasterWindow window = GameView<DisasterWindow>();

        window.SetDisasterItem(true);
        window.effectLabel.startPlay = false;
        window.effectLabel.SetActive(false,false,false,false);
    }

    private void OnOneKeyBtnClick()
    {
        // Runs the same checks as clicking an open node plus a VIP level check. The window is
        // flagged as one-key before the request goes out.
        if (curDisaster == null)
        {
            ShowMessageTip(LanguageMgr.languageData.disaster_passThis);
            return;
        }
        if (starTotalNum < curDisaster.mTemplate.mCostStar)
        {
            ShowMessageTip(LanguageMgr.languageData.disaster_starNoFull);
            return;
        }
        if (GetGameModule<IUser>().mUserInfo.mMoney.Value < curDisaster.mTemplate.mCostMoney)
        {
            GetController<LobbyMenuController>(GameViewTag.lobbyMenu).OpenMoneyConfirmWindow(true, curDisaster.mTemplate.mCostMoney);
            return;
        }
        if (GetGameModule<IUser>().mUserInfo.mVipLevel < module.GetOneKeyNeedVipLevel())
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.disaster_OneKeyVipLevel, module.GetOneKeyNeedVipLevel()));
            return;
        }

        GameView<DisasterWindow>().IsOneKey = true;

        module.SendOneKeyCatastropheRequest();
    }

    /// <summary>
    /// 关闭购买面板
    /// </summary>
    private void OnCloseBuySingleItemHandler()
    {
        DisasterWindow window = GameView<DisasterWindow>();
        window.avaterCamera.depth = 3.0f;
    }

    /// <summary>
    /// 关闭当前界面，打开灾厄主界面
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);
        // The handler is cleared after one call, so a later close does not run it again.
        if (onCloseHandler!=null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
}
