/*
 * Snatch list pane. SetData titles it with the piece name in its quality colour, fills one pooled
 * row per target and starts the protection countdown from an end time. Rows for null targets stay
 * in the pool but are hidden. Dispose detaches the controller's snatch handlers from every row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureCarbonSnatchWindow : UIBasePane {
    public UIButton mRefreshBtn;
    public UILabel mTitleRichText;
    public UITimeCountDownLabel mTimeCountLabel;
    public UIPrefabPool itemPool;//TreasureCarbonSnatchItem.prefab
    public UIGridPlusComp container;
    List<TreasureCarbonSnatchItem> rankingItems = new List<TreasureCarbonSnatchItem>();

    public void SetData(int happenTime, TreasureItem treasurePiece,int fightCount, List<SnatchTreasureTarget> infos,TreasureCarbonSnatchItem.OnClickSnatchBtnHandler onClickSnatchBtnHandler, TreasureCarbonSnatchItem.OnClickSnatch10BtnHandler onClickSnatch10BtnHandler)
    {
        mTitleRichText.text = treasurePiece.mName;
        mTitleRichText.color = CardUtil.GetICardTextColor(treasurePiece.mQua, CardType.CT_Treasure);

        // After this the pool holds infos.Count rows; rows for null entries are hidden and the
        // rest are filled.
        itemPool.SetSpawnCount<TreasureCarbonSnatchItem>(infos.Count, ref rankingItems);
        for (int i=0;i<rankingItems.Count;i++)
        {
            if (infos[i]!=null)
            {
                NGUITools.SetActive(rankingItems[i].gameObject, true);
                rankingItems[i].onClickSnatchBtnHandler = onClickSnatchBtnHandler;
                rankingItems[i].onClickSnatch10BtnHandler = onClickSnatch10BtnHandler;
                rankingItems[i].SetData(infos[i],fightCount);
            }
            else
            {
                NGUITools.SetActive(rankingItems[i].gameObject, false);
            }
        }
        container.repositionNow = true;

        StartTimeCountDown(happenTime);
    }

    void StartTimeCountDown(int happenTime)
    {
        mTimeCountLabel.order = false;
        // Seconds left until happenTime. For example, happenTime at now+90 shows a 90-second
        // countdown, and zero or less hides the label.
        var second = happenTime - TimeUtil.GetNowUnixTicks();
        if (second <= 0)
        {
            NGUITools.SetActive(mTimeCountLabel.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(mTimeCountLabel.gameObject, true);
            mTimeCountLabel.SetValue(second);
            // This finish handler hides the label; the controller's DealSnatchCondition can
            // replace it by assigning its own.
            mTimeCountLabel.onCountFinishHandler = () => {
                NGUITools.SetActive(mTimeCountLabel.gameObject, false);
            };
        }
    }

    public void Dispose(TreasureCarbonSnatchItem.OnClickSnatchBtnHandler onClickSnatchBtnHandler, TreasureCarbonSnatchItem.OnClickSnatch10BtnHandler onClickSnatch10BtnHandler)
    {
        // Goes through all rows kept in rankingItems, including any that SetData hid for null
        // targets.
        for(int i=0;i< rankingItems.Count; i++)
        {
            rankingItems[i].onClickSnatchBtnHandler -= onClickSnatchBtnHandler;
            rankingItems[i].onClickSnatch10BtnHandler -= onClickSnatch10BtnHandler;
        }
    }
}
