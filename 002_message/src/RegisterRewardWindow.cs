/*
 * Builds the registration reward list. SetData spawns one pooled row per entry and turns each
 * entry's rewards into view data through onGetRewardsVoListHandler, which must be set first. After
 * the grid repositions, the scroll view moves toward the first claimable entry. SetState restyles
 * the row holding a given entry, and Dispose passes the handlers down to every row.
 */
using System;
using System.Collections.Generic;

public class RegisterRewardWindow : UIBasePane
{
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<ResourceRewardInfo> rInfos);

    public UIScrollView verScrollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;
    public UIButton closeBtn;

    public OnGetRewardsVoListHandler onGetRewardsVoListHandler;

    private List<RegisterRewardItem> rewardItems = new List<RegisterRewardItem>();

    public void SetData(List<RegisterRewardInfo> registerInfo, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler,
        RegisterRewardItem.OnReceiveRewardBtnHandler onReceiveRewardBtnHandler)
    {
        // FindIndex returns -1 when no entry can be claimed, and that value reaches
        // SetScrollDragAmount unchanged.
        int indexOfCanReceive = registerInfo.FindIndex(
            (info) => { return RegisterRewardStatus.RRS_CanRecive == info.mHasRecived; }
            );

        prefabPool.SetSpawnCount(registerInfo.Count, ref rewardItems);
        for (int i = 0; i < registerInfo.Count; i++)
        {
            rewardItems[i].SetData(registerInfo[i], onGetRewardsVoListHandler(registerInfo[i].mRewards),
                verScrollView, onSmallHeadItemClickHandler, onReceiveRewardBtnHandler);
        }
        grid.repositionNow = true;
        // Runs after the grid's reposition, when row positions are final, so the scroll amount is
        // computed from the laid-out grid.
        grid.onReposition = delegate { CardUtil.SetScrollDragAmount(verScrollView, grid, indexOfCanReceive, 2, registerInfo.Count, false); };
    }

    public void SetState(RegisterRewardInfo curRegister)
    {
        int index = rewardItems.FindIndex(
            (RegisterRewardItem item) =>
        {
            // Rows match by reference, so curRegister must be the same object a row was given.
            // With no match the index is -1 and the list access below throws.
            return item.Register == curRegister;
        }
        );

        rewardItems[index].SetState(curRegister.mHasRecived);
    }

    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler,
        RegisterRewardItem.OnReceiveRewardBtnHandler onReceiveRewardBtnHandler)
    {
        for (int i = 0; i < rewardItems.Count; i++)
        {
            rewardItems[i].Dispose(onSmallHeadItemClickHandler, onReceiveRewardBtnHandler);
        }
    }
}
