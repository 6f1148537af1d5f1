/*
 * Opens the faction visit reward preview. On open it covers the screen mask, wires the close
 * button, and hands the window the reward list of every respect level together with a handler that
 * turns one level's template into display items. Closing removes the mask and the close binding
 * and disposes the window.
 */
using System.Collections.Generic;

public class FactionVisitAwardsController :GameUIController
{
    protected override void OnOpenView()
    {
        CoverMask(true, null);
        FactionVisitAwardsWindow window = GameView<FactionVisitAwardsWindow>();
        EventDelegate.Set(window.btnClosed.onClick, OnClosedHander);
        window.SetData(GetGameModule<IFaction>().mFactionInfo.mRespect.mRespectRewards, OnGetRewardsVoListByRespectRewardHandler);
    }

    private void OnClosedHander()
    {
        SetViewActive(false);
    }

    /// <summary>
    /// 通过当前的respect等级，返回该等级的奖励信息
    /// </summary>
    /// <param name="factionRespectRewardTemplate"></param>
    /// <returns></returns>
    private List<GameSmallHeadItemVO> OnGetRewardsVoListByRespectRewardHandler(FactionRespectRewardTemplate factionRespectRewardTemplate)
    {
        List<GameSmallHeadItemVO> voList = new List<GameSmallHeadItemVO>();
        // Builds three items in a fixed order, energy, silver, then honour, each taking its count
        // from the matching template field.
        int rewardLength = 3;//行会访问固定3个奖励，能源，银币，荣誉
        FactionRespectRewardTemplate template = factionRespectRewardTemplate;

        for (int i = 0; i < rewardLength;i++)
        {
            ResourceRewardInfo info = new ResourceRewardInfo();
            if(i==0)
            {
                info.mResourceType = ResourceType.RT_Energy;
                info.mCount = template.mRewardEnergy;
            }
            else if (i == 1)
            {
                info.mResourceType = ResourceType.RT_Silver;
                info.mCount = template.mRewardSilver;
            }
            else
            {
                info.mResourceType = ResourceType.RT_HONER;
                info.mCount = template.mRewardPrestige;
            }
            voList.Add(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info));
        }

        return voList;
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        base.OnCloseView();
        FactionVisitAwardsWindow window = GameView<FactionVisitAwardsWindow>();
        window.Dispose();
        EventDelegate.Remove(window.btnClosed.onClick, OnClosedHander);
    }

}
