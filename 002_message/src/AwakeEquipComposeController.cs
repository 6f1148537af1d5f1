/*
 * Runs the compose dialog for one awakening equipment. The caller assigns awakeEquip, and
 * optionally onCloseHandler, before opening. OnOpenView wires the buttons and subscribes to
 * compose results and money changes, and OnCloseView undoes each of these. The window is refilled
 * from the equipment's compose info whenever money changes, which keeps the silver display
 * current. Pressing compose sends the material IDs. A result code of zero plays a sound, locks the
 * UI for 0.8 seconds while the effect shows, then hides the view and shows a colored success tip.
 * Clicking a material opens its detail view, with chained close handlers that lead back here.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
using UnityExtension;

public class AwakeEquipComposeController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    private AwakeEquip mAwakeEquip;

    public AwakeEquip awakeEquip
    {
        set { mAwakeEquip = value; }
    }
    protected override void OnOpenView()
    {
        CoverMask(true);
        AwakeEquipComposeWindow window = GameView<AwakeEquipComposeWindow>();
        window.getAwakeEquipByID = GetAwakeEquipByID;
        window.onClickItemHandler = onClickItemHandler;
        EventDelegate.Set(window.closedBtn.onClick, OnCloseThis);
        EventDelegate.Set(window.composeBtn.onClick, OnComposeHandler);
        var generalsVo = GetGameModule<IGeneralsAwake>();
        // The handler is subscribed on open and removed in OnCloseView; without that removal, each
        // reopening would add another handler.
        generalsVo.mOnComposeAwakeEquipCb += OnComposeAwakeEquipCb;
        var userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb += OnMoneyChangeUICb;
        // mAwakeEquip must be assigned before opening and must have a non-null mComposeInfo,
        // because this first call reads it directly.
        window.SetData(mAwakeEquip.mComposeInfo.mItems, mAwakeEquip, mAwakeEquip.mComposeInfo.mNeedSilver,
            GetGameModule<IUser>().mUserInfo.mMoney);
    }

    void OnMoneyChangeUICb(int v)
    {
        var window = GameView<AwakeEquipComposeWindow>();
        window.SetData(mAwakeEquip.mComposeInfo.mItems, mAwakeEquip, mAwakeEquip.mComposeInfo.mNeedSilver,
            GetGameModule<IUser>().mUserInfo.mMoney);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        AwakeEquipComposeWindow window = GameView<AwakeEquipComposeWindow>();
        EventDelegate.Remove(window.closedBtn.onClick, OnCloseThis);
        EventDelegate.Remove(window.composeBtn.onClick, OnComposeHandler);
        window.getAwakeEquipByID -= GetAwakeEquipByID;
        window.onClickItemHandler -= onClickItemHandler;
        var generalsVo = GetGameModule<IGeneralsAwake>();
        generalsVo.mOnComposeAwakeEquipCb -= OnComposeAwakeEquipCb;
        var userModule = GetGameModule<IUser>();
        userModule.mOnMoneyChangeUICb -= OnMoneyChangeUICb;

    }

    void OnCloseThis()
    {
        SetViewActive(false);
        if (null != onCloseHandler)
        {
            onCloseHandler();
            // The handler is cleared after one call, so it runs once per opening and callers must
            // assign it again each time.
            onCloseHandler = null;
        }
    }

    AwakeEquip GetAwakeEquipByID(int id)
    {
        return GetGameModule<IGeneralsAwake>().GetAwakeEquipByTemplateId(id);
    }
    #region 点击合成按钮

    void OnComposeHandler()
    {
        List<int> item = new List<int>();
        List<AwakeEquipComposeItem> items = mAwakeEquip.mComposeInfo.mItems;
        for (int i = 0; i < items.Count; i++)
        {
            item.Add(items[i].mEquipId);
        }
        // Only the material equipment IDs are sent, not the needed counts.
        GetGameModule<IGeneralsAwake>().SendComposeAwakeEquipRequest(mAwakeEquip.mComposeInfo.mComposeId, item);

    }

    void OnComposeAwakeEquipCb(int resCode)
    {
        if (resCode == 0)
        {
            SoundManager.PlayUISound(UISound.Trigger_HeCheng);
            // The UI stays locked through the 0.8 second delay below, so no second compose or
            // close can be pressed while the effect plays.
            LockUI();
            AwakeEquipComposeWindow window = GameView<AwakeEquipComposeWindow>();
            window.ShowEffect();
            GameApp.Inst.DelayAction(0.8f, () =>
            {
                UnLockUI();
                // Unlike OnCloseThis, this path does not call onCloseHandler itself.
                SetViewActive(false);
                ShowMessageTip(FormatMessage(mAwakeEquip.mName,CardUtil.GetAwakeEquipTextColor(mAwakeEquip.mStar)));
            });
        }
        else
        {
            ProcessErrorCode(resCode, ShowMessageType.messageTip);
        }
        
    }

    string FormatMessage(string awakeEquipName, Color color)
    {
        // The same encoded color goes to both ends of the gradient, which gives a flat star color.
        // The result fills the localized success format and is then wrapped in a fixed font, a
        // black outline and a yellow-to-orange gradient.
        string showStr = string.Format(
            "<gradient topColor='#{1}' bottomColor='#{2}'>{0}</gradient>", awakeEquipName,
            NGUIText.EncodeColor(color), NGUIText.EncodeColor(color));
        string messageTip = string.Format(LanguageMgr.languageData.cardAwake_composeSuc, showStr);
        string message =
            string.Format(
                "<font name='UI/Font/FZDHTJW' size='30' color='#ffffff'><effect style='outline' color='#000000' x='1' y='1'><gradient topColor='#FDF955' bottomColor='#FF7834'>{0}</gradient></effect></font>",
                messageTip);
        return message;
    }

    #endregion

    #region 对材料操作
    void onClickItemHandler(AwakeEquip awakeEquip)
    {
        // Hides this view and opens the material's detail. That detail's close handler reopens
        // compose for the same equipment. That compose's close handler in turn opens the composed
        // equipment's detail in bag mode.
        SetViewActive(false);
        var detailController = GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
        detailController.awakeEquipTemplateId = awakeEquip.mTemplateId;
        detailController.SetViewActive(true);
        detailController.onCloseHandler = () =>
        {
            var composeController = GetController<AwakeEquipComposeController>(GameViewTag.awakeEquipCompose);
            composeController.awakeEquip = mAwakeEquip;
            composeController.onCloseHandler = () =>
            {
                var controller = GetController<AwakeEquipDetailController>(GameViewTag.cardAwakeEquipDetail);
                controller.awakeEquipTemplateId = mAwakeEquip.mTemplateId;
                controller.SetViewActive(true);
                controller.openState = AwakeEquipDetailController.OpenState.bagDetail;
                controller.onCloseHandler = null;
            };
            composeController.SetViewActive(true);
        };
        // Setting openState loads the equipment by awakeEquipTemplateId and redraws it, so the
        // template id must be assigned before this line.
        detailController.openState = AwakeEquipDetailController.OpenState.composeDetail;

    }

    #endregion
    /// <summary>
    /// A close from outside goes through OnCloseThis, so onCloseHandler still runs.
    /// </summary>
    public override void IndirectCloseView()
    {
        OnCloseThis();
    }
}
