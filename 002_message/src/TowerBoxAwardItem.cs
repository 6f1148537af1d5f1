/*
 * One reward tier row: a title and a horizontal strip of reward icons. One SetData overload fills
 * it from a tower floor reward, with the needed floor in the title, and the other from a faction
 * respect reward, with the level in the title. Both turn the rewards into icon view objects
 * through a caller-supplied converter, size the icon pool to match, and let each icon drag either
 * the horizontal strip or the outer vertical list.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

public class TowerBoxAwardItem : MonoBehaviour
{
    public UIRichText tittleRichText;
    public UIScrollView horiScollView;
    public UIGridPlusComp grid;
    public UIPrefabPool prefabPool;

    /// <summary>
    /// Pooled icons; SetSpawnCount resizes this list on each SetData call.
    /// </summary>
    List<GameSmallHeadItem> headItems = new List<GameSmallHeadItem>();

    public void SetData(TowerFloorReward levelReward, UIScrollView vertScrollView, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler, OnGetRewardsVoListHandler onGetRewardsVoListHandler)
    {
        tittleRichText.text = string.Format(LanguageMgr.languageData.tower_floorDesc, "<font name='Arial' >" + levelReward.mNeedFloor + "</font>");
        // The converter decides the icons, and the row shows one icon for each entry it returns.
        List<GameSmallHeadItemVO> voList = onGetRewardsVoListHandler(levelReward.mRewards);
        prefabPool.SetSpawnCount(voList.Count, ref headItems);
        // The loop runs to headItems.Count, which relies on SetSpawnCount having made it equal to
        // voList.Count.
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].SetData(voList[i], onSmallHeadItemClickHandler);
            // The drag component is added once per pooled icon, and later SetData calls reuse it
            // with the scroll views it was first given.
            if (null == headItems[i].GetComponent<UIBidirectionalDragScrollView>())
            {
                UIBidirectionalDragScrollView bidirectionalDragScrollView = headItems[i].gameObject.AddComponent<UIBidirectionalDragScrollView>();
                bidirectionalDragScrollView.horizontalScrollView = horiScollView;
                bidirectionalDragScrollView.verticalScrollView = vertScrollView;
            }
        }
        grid.repositionNow = true;
    }

    public void SetData(FactionRespectRewardTemplate respectReward, UIScrollView vertScrollView, OnGetRewardsVoListByRespectRewardHandler onGetRewardsVoListByRespectRewardHandler)
    {
        tittleRichText.text = string.Format(LanguageMgr.languageData.faction_visitLevel, "<font name='Arial' >" + respectReward.mLevel + "</font>");
        List<GameSmallHeadItemVO> voList = onGetRewardsVoListByRespectRewardHandler(respectReward);
        prefabPool.SetSpawnCount(voList.Count, ref headItems);
        for (int i = 0; i < headItems.Count; i++)
        {
            // Icons filled by this overload get no click handler.
            headItems[i].SetData(voList[i], null);
            if (null == headItems[i].GetComponent<UIBidirectionalDragScrollView>())
            {
                UIBidirectionalDragScrollView bidirectionalDragScrollView = headItems[i].gameObject.AddComponent<UIBidirectionalDragScrollView>();
                bidirectionalDragScrollView.horizontalScrollView = horiScollView;
                bidirectionalDragScrollView.verticalScrollView = vertScrollView;
            }
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Removes the given click handler from each icon currently in the pool.
    /// </summary>
    public void Dispose(GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler) 
    {
        for (int i = 0; i < headItems.Count; i++)
        {
            headItems[i].Dispose(onSmallHeadItemClickHandler);
        }
    }

    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListHandler(List<DailyQuestResourceReward> rInfos);
    public delegate List<GameSmallHeadItemVO> OnGetRewardsVoListByRespectRewardHandler(FactionRespectRewardTemplate factionRespectRewardTemplate);
}
