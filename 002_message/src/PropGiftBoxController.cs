/*
 * Runs a pick-one gift box popup. When the view opens, it reads the selectable rewards from the
 * assigned item's template, fills the window, and keeps confirm disabled until an entry is
 * selected. Selecting an entry stores its drop id. Confirm sends a use request for one box with
 * that id. The item module's reply callback then either closes the popup and refreshes the item
 * bag, or reports the error. Handlers attached in OnOpenView are detached in OnCloseView, so the
 * two must stay paired.
 */
using System.Collections.Generic;
using ArtSharedDll;

public class PropGiftBoxController : GameUIController
{
	List<SelectRewardBoxRewardInfo> mBoxRewards;

	PropItemVO mPropItemVO;
    int mDropId;

	public PropGiftBoxController()
	{

	}

    /// <summary>
    /// Write-only; it must be set before the view opens, since OnOpenView reads its template id and
    /// OnConfirmHandler reads its id.
    /// </summary>
    public PropItemVO propItemVO
    { 
        set 
        {
            mPropItemVO = value;      
        }
    }

	protected override void OnOpenView()
	{
		CoverMask(true);
        PropGiftBoxWindow mView = GameView<PropGiftBoxWindow>();
        EventDelegate.Set(mView.confirmBt.onClick, OnConfirmHandler); 
        EventDelegate.Set(mView.closedBt.onClick, OnClosedHandler); 
        mView.confirmBt.isEnabled = false;

        IItem mItemModule = GetGameModule<IItem>();
        mBoxRewards = mItemModule.GetItemTemplate(mPropItemVO.mTemplateId).mSelectRewards;
        // Assigned before SetData because the window calls this delegate once per reward to build
        // each head item.
        mView.mGetGameSmallHeadItemVO = GetGameSmallHeadItemHandler;
        mView.SetData(mBoxRewards, GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        // -1 starts with nothing selected, matching the disabled confirm button.
        mView.selectOneComp.selectIndex = -1;
        mView.selectOneComp.onSeletItemTriggerHandler += OnSelectItemHandler;   

        mItemModule.mOnUseRewardBoxCb += OnUseRewardBoxHandler;
	}

    GameSmallHeadItemVO GetGameSmallHeadItemHandler(DailyQuestResourceReward reward)
    {
        return GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(reward, reward.mRewardCount);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        PropGiftBoxWindow mView = GameView<PropGiftBoxWindow>();
        EventDelegate.Remove(mView.confirmBt.onClick, OnConfirmHandler); 
        EventDelegate.Remove(mView.closedBt.onClick, OnClosedHandler);  
        mView.Destory(GetController<CardLogicController>(GameViewTag.cardLogic).HandleClickSmallItem);
        mView.selectOneComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
        mView.selectOneComp.Reset();
        mView.mGetGameSmallHeadItemVO -= GetGameSmallHeadItemHandler;
        IItem mItemModule = GetGameModule<IItem>();
        mItemModule.mOnUseRewardBoxCb -= OnUseRewardBoxHandler;
    }

    void OnUseRewardBoxHandler(int retCode,bool randReward,List<ResourceRewardInfo> mRewards)
    {
        // A successful random-reward reply returns early and leaves the popup open with no tip;
        // any nonzero code goes to the shared error handler as a message tip.
        if (retCode == 0)
        {
            if (randReward)
            {
                return;
            }
            ShowMessageTip(LanguageMgr.languageData.propItem_recieve_sucess);
            SoundManager.PlayUISound(UISound.Trigger_LiBao);
            OnClosedHandler();
            GetController<PropItemBagController>(GameViewTag.propItemBag).FreshView();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnSelectItemHandler(int selectIndex)
    {
        PropGiftBoxWindow mView = GameView<PropGiftBoxWindow>();
        mView.confirmBt.isEnabled = true;
        // The index comes from the select component and maps one-to-one to mBoxRewards, since the
        // window built its entries in list order.
        mDropId = mBoxRewards[selectIndex].mDropId;
    }

	void OnConfirmHandler()
	{
        IItem mItemModule = GetGameModule<IItem>();
        mItemModule.SendUseRewardBoxRequest(mPropItemVO.mId, 1, mDropId);
	}

	void OnClosedHandler()
	{
		SetViewActive(false);
	}

    void OnClickItemHeadHandler(PropItemVO propItemVO)
    { 
        PropInfoController infoController = GetController<PropInfoController>(GameViewTag.propInfo);
        infoController.propItemVO = propItemVO;
        infoController.SetViewActive(true);
    }
}
