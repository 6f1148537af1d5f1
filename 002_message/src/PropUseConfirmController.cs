/*
 * Controls the confirm dialog for items used directly: treasure boxes, box keys and resource
 * items. Opening shows the item, binds cancel and use, and installs three reply callbacks on the
 * item module. Closing clears the mask and removes those callbacks. Use sends a request with the
 * amount from the window's selector, and the matching callback closes the dialog, refreshes the
 * prop bag and, for boxes, shows the rewards. Any nonzero reply code is passed to ProcessErrorCode
 * as a message tip.
 */
using System;
using ArtSharedDll;

public class PropUseConfirmController : GameUIController
{
    PropItemVO mPropItemVO;
    public int propItemNum;
    public PropItemVO propItemVO
    {
        set { mPropItemVO = value; }
    }

    protected override void OnOpenView()
    {
        CoverMask(true);
        IItem iItem = GetGameModule<IItem>();
        PropUseConfirmWindow view = GameView<PropUseConfirmWindow>();

        view.SetData(mPropItemVO);

        EventDelegate.Set(view.cancleBt.onClick, OnCloseThis);
        EventDelegate.Set(view.useBt.onClick, OnUseHandler);

        // Plain assignment replaces any callback already registered on the module, so while this
        // dialog is open only this controller gets item-use replies.
        iItem.mOnUseBoxCb = OnUseBoxCallHandler;
        iItem.mOnUseItemCb = OnUseItemCallHandler;
        iItem.mOnUseRewardBoxCb = OnUseRewardBoxHandler;
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        base.OnCloseView();
        IItem iItem = this.GetGameModule<IItem>();
        // Delegate.Remove takes out only this controller's handler and leaves the field null if
        // nothing else is left.
        iItem.mOnUseBoxCb = System.Delegate.Remove(iItem.mOnUseBoxCb, new OnUseBoxCb(OnUseBoxCallHandler)) as OnUseBoxCb;
        iItem.mOnUseItemCb = System.Delegate.Remove(iItem.mOnUseItemCb, new OnUseItemCb(OnUseItemCallHandler)) as OnUseItemCb;
        iItem.mOnUseRewardBoxCb = System.Delegate.Remove(iItem.mOnUseRewardBoxCb, new OnUseRewardBoxCb(OnUseRewardBoxHandler)) as OnUseRewardBoxCb;
    }

    private void OnCloseThis()
    {
        SetViewActive(false);
    }

    

    private void OnUseHandler()
    {
        IItem itemModule = GetGameModule<IItem>();
        switch (mPropItemVO.mUseType)
        {
            case ItemUseType.IUT_TreasureBox:
                // For a box, mId is the box and mHelpId is the key; for a key item the two are
                // swapped, so the request always gets the box first and the key second.
                OpenTreasureBox(mPropItemVO.mId, mPropItemVO.mHelpId);
                break;
            case ItemUseType.IUT_TreasureBoxKey:
                OpenTreasureBox(mPropItemVO.mHelpId, mPropItemVO.mId);
                break;
            case ItemUseType.IUT_AddResource:
                // Random reward boxes use their own request, so the reply goes to
                // OnUseRewardBoxHandler instead of OnUseItemCallHandler.
                if(mPropItemVO.mItemType == ItemType.IT_RandRewardBox)
                {
                    itemModule.SendUseRewardBoxRequest(mPropItemVO.mId, GameView<PropUseConfirmWindow>().addAndSubItem.value);
                }
                else
                {
                    itemModule.SendUseOtherItemRequest(mPropItemVO.mId, GameView<PropUseConfirmWindow>().addAndSubItem.value);
                }
                break;
        }
    }

    void OpenTreasureBox(int boxId, int keyId)
    {
        IItem itemModule = GetGameModule<IItem>();
        itemModule.SendUseTreasureBoxRequest(boxId, keyId, GameView<PropUseConfirmWindow>().addAndSubItem.value);
    }

    #region 开启道具回调
    void OnUseItemCallHandler(int retCode,ResourceRewardInfo info)
    {
        if (retCode == 0)
        {
            LogWrapper.LogInfo("使用道具成功！");
            SoundManager.PlayUISound(UISound.Trigger_DaoJu);
            // The dialog closes before the bag refreshes, so the refreshed bag shows counts after
            // the item was used.
            OnCloseThis();
            GetController<PropItemBagController>(GameViewTag.propItemBag).FreshView();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    void OnUseRewardBoxHandler (int retCode , bool randReward,System.Collections.Generic.List<ResourceRewardInfo> mRewards)
	{
		if(retCode == 0)
		{
            // A success that is not random does nothing here: the dialog stays open and the bag is
            // not refreshed.
            if (!randReward)
                return;

            ShowMessageTip(LanguageMgr.languageData.propItem_recieve_sucess);
			SoundManager.PlayUISound(UISound.Trigger_LingJiang);
			OnCloseThis();
			GetController<PropItemBagController>(GameViewTag.propItemBag).FreshView();
			// The reward popup gets a title, empty content and the server's reward list, then it
			// is shown.
			TreasureRewardController controller = GetController<TreasureRewardController>(GameViewTag.treasureReward);
			controller.Tittle = LanguageMgr.languageData.propItem_random_gift;
			controller.Content = "";
			controller.rewardList = mRewards;
			controller.SetViewActive(true);
		}else
		{
			ProcessErrorCode(retCode,ShowMessageType.messageTip);
		}
	}

    #endregion
    /// <summary>
    /// Reply to a treasure box request: on success it closes the dialog, refreshes the bag and
    /// shows the rewards under the reward box title.
    /// </summary>
    void OnUseBoxCallHandler(int retCode, System.Collections.Generic.List<ResourceRewardInfo> mRewards)
    {
        if (retCode == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.propItem_open_box_success);
			SoundManager.PlayUISound(UISound.Trigger_BaoXiang);
            OnCloseThis();
            GetController<PropItemBagController>(GameViewTag.propItemBag).FreshView();
            TreasureRewardController controller = GetController<TreasureRewardController>(GameViewTag.treasureReward);
            controller.Tittle = LanguageMgr.languageData.pveRewardBox_Title;
            controller.Content = "";
            controller.rewardList =mRewards;
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }
}
