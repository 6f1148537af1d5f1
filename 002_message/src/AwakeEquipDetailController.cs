/*
 * Controls the awakening-equipment detail view, which serves several entry points chosen through
 * openState: plain viewing, the bag, a compose result and equipping from a card. The caller sets
 * awakeEquipTemplateId, and calls SetEquipPos when equipping, before opening. The equipment is
 * looked up from that id when first needed and dropped on close, so each opening reads current
 * data. The buttons lead to equipping through onEquipAwakeItem, to the awake shop after a level
 * check and a server query, or to the compose and decompose dialogs. Those dialogs hide this view
 * and reopen it in the same openState when they close.
 */
using UnityEngine;
using ArtSharedDll;
using UnityExtension;
public class AwakeEquipDetailController : GameUIController
{
    public OnEquipAwakeItem onEquipAwakeItem;
    public ControllerVoidDelegate onCloseHandler;
    public int awakeEquipTemplateId;
    /// <summary>
    /// Cached equipment looked up by template id; it is set to null in OnCloseView so the next
    /// opening loads it again.
    /// </summary>
    private AwakeEquip mAwakeEquip;
    private int mGeneral_id;
    private AwakeEquipType mPos;//如果点击了装备，就出装备按钮
    private OpenState mOpenState; //打开的状态
    public void SetEquipPos(int general_id,AwakeEquipType pos)
    {
        mGeneral_id = general_id;
        mPos = pos;
    }
    /// <summary>
    /// Setting this redraws the window, and the compose and decompose return paths reassign the
    /// current value only to redraw it.
    /// </summary>
    public OpenState openState
    {
        get { return mOpenState; }
        set { mOpenState = value; SetOpenState();}
    }

    void SetOpenState()
    {
        // The equipment is loaded both here and in CreatePropItemVO, so whichever runs first fills
        // the cache.
        if (mAwakeEquip == null)
        {
            mAwakeEquip = GetGameModule<IGeneralsAwake>().GetAwakeEquipByTemplateId(awakeEquipTemplateId);
        }
        AwakeEquipDetailWindow window = GameView<AwakeEquipDetailWindow>();
        switch (mOpenState)
        {
            case OpenState.normalDetail:
                window.state = AwakeEquipDetailWindow.State.normalDetail;
                break;
            case OpenState.bagDetail:
                // In bag mode an owned equipment gets the bag layout. With none owned, the no-have
                // layout is used, and compose is enabled only when the equipment has compose info.
                if (mAwakeEquip.mCount > 0)
                {
                    window.state = AwakeEquipDetailWindow.State.bagHaveDetail;
                }
                else
                {
                    window.state = AwakeEquipDetailWindow.State.equipOrBagNoHave;
                    window.composeBt.isEnabled = mAwakeEquip.mComposeInfo != null;
                }
                break;
            case OpenState.composeDetail:
                window.state = AwakeEquipDetailWindow.State.composeDetail;
                break;
            // Equip mode mirrors bag mode, except that an owned equipment gets the equipHave
            // layout.
            case OpenState.equip:
                if (mAwakeEquip.mCount > 0)
                {
                    window.state = AwakeEquipDetailWindow.State.equipHave;
                }
                else
                {
                    window.state = AwakeEquipDetailWindow.State.equipOrBagNoHave;
                    window.composeBt.isEnabled = mAwakeEquip.mComposeInfo != null;
                }
                break;
        }
    }

    #region openView,closeView
    protected override void OnOpenView()
    {
        CoverMask(true);
        AwakeEquipDetailWindow window = GameView<AwakeEquipDetailWindow>();
        // C# evaluates arguments left to right, so CreatePropItemVO loads mAwakeEquip before its
        // effect fields are read.
        window.SetData(CreatePropItemVO(), mAwakeEquip.mEffectType, mAwakeEquip.mParam);
        EventDelegate.Set(window.closedBt.onClick, OnCloseThis);
        EventDelegate.Set(window.equipBt.onClick, OnEquipHandler);
        EventDelegate.Set(window.goGiveBt.onClick, OnGoGiveHandler);
        EventDelegate.Set(window.knowBt.onClick, OnKnowHandler);
        EventDelegate.Set(window.composeBt.onClick, OnComposeHandler);
        EventDelegate.Set(window.breakBt.onClick, OnBreakHandler);
    }

    PropItemVO CreatePropItemVO()
    {
        if (mAwakeEquip == null)
        {
            mAwakeEquip = GetGameModule<IGeneralsAwake>().GetAwakeEquipByTemplateId(awakeEquipTemplateId);
        }
        return PropItemVOUtil.CreatPropItemVO(mAwakeEquip, AwakeEquipUtil.GetStarToQua(mAwakeEquip.mStar));
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        // Dropping the cache makes the next opening fetch current counts through
        // awakeEquipTemplateId.
        mAwakeEquip = null;
        AwakeEquipDetailWindow window = GameView<AwakeEquipDetailWindow>();
        EventDelegate.Remove(window.closedBt.onClick, OnCloseThis);
        EventDelegate.Remove(window.equipBt.onClick, OnEquipHandler);
        EventDelegate.Remove(window.goGiveBt.onClick, OnGoGiveHandler);
        EventDelegate.Remove(window.knowBt.onClick, OnKnowHandler);
        EventDelegate.Remove(window.composeBt.onClick, OnComposeHandler);
        EventDelegate.Remove(window.breakBt.onClick, OnBreakHandler);
    }
    #endregion

    void OnCloseThis()
    {
        SetViewActive(false);
        if (null != onCloseHandler)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
        
    }

    void OnEquipHandler()
    {
        if (onEquipAwakeItem != null)
        {
            // mGeneral_id and mPos come from SetEquipPos; without that call they keep earlier or
            // default values.
            onEquipAwakeItem(mGeneral_id, mPos);
        }
    }



    void OnGoGiveHandler()
    {
        int openLevel = GetGameModule<IGeneralsAwake>().GetOpenLevel();
        // Below the awake module's open level, only a tip is shown and no request is sent.
        if (GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
        {
            ShowLevelLimitTips(LanguageMgr.languageData.com_awake_shop, openLevel);
            return;
        }
        var module = GetGameModule<IGeneralsAwake>();
        // The handler is subscribed on each press and removed inside the callback, so each
        // subscription answers a single reply.
        module.mOnQueryAwakeShopInfoCb += OnQueryAwakeShopInfoCbHandle;
        GetGameModule<IGeneralsAwake>().SendQueryAwakeShopInfoRequest();
    }

    void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        MessageBox(LanguageMgr.languageData.lobby_main_lowlevel,
            string.Format(LanguageMgr.languageData.lobby_main_needleveltips, moduleName, openLevel),
            CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null
            , true, UIRichText.Direction.Center, false);
    }

    void OnQueryAwakeShopInfoCbHandle(int errorCode)
    {
        // On success the shop opens, and closing the shop brings back the lobby main view rather
        // than this detail view.
        CloseAllView(GameViewTag.lobbyMenu);
        var module = GetGameModule<IGeneralsAwake>();
        module.mOnQueryAwakeShopInfoCb -= OnQueryAwakeShopInfoCbHandle;
        if (errorCode == 0)
        {
            var controller = GetController<AwakeShopController>(GameViewTag.awakeShop);
            controller.onCloseHandler = () =>
            {
                GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
            };
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(errorCode, ShowMessageType.messageTip);
        }
        
    }

    void OnKnowHandler()
    {
        OnCloseThis();
    }
    
    void OnComposeHandler()
    {
        AwakeEquipComposeController controller = GetController<AwakeEquipComposeController>(GameViewTag.awakeEquipCompose);
        controller.awakeEquip = mAwakeEquip;
        // The return path shows this view again and reassigns openState, which redraws it in its
        // previous state.
        controller.onCloseHandler = () =>
        {
            SetViewActive(true);
            openState = mOpenState;
        };
        SetViewActive(false);
        controller.SetViewActive(true);
    }

    void OnBreakHandler()
    {
        AwakeEquipDecomposeController controller = GetController<AwakeEquipDecomposeController>(GameViewTag.awakeEquipDecompose);
        controller.awakeEquip = mAwakeEquip;
        controller.onCloseHandler = () =>
        {
            SetViewActive(true);
            openState = mOpenState;
        };
        // This view is hidden before the decompose dialog opens, in the same way as in
        // OnComposeHandler.
        SetViewActive(false); 
        controller.SetViewActive(true);
    }
    public override void IndirectCloseView()
    {
        OnCloseThis();
    }

    public delegate void OnEquipAwakeItem(int general_id, AwakeEquipType pos);

    public enum OpenState
    {
        normalDetail, //一般的查看
        bagDetail,//背包打开
        composeDetail,//合成结果查看
        equip,//装备
    }

}
