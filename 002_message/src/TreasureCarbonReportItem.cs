/*
 * Draws one row of the snatch battle log: opponent head, time, result text, and on a won snatch
 * the taken piece's icon and name. The head and goods icons are built once on first use and reused
 * on later SetData calls. The row's OnClick and the head's click report the row's current log
 * through the handlers stored in SetData.
 */
using UnityEngine;

public class TreasureCarbonReportItem : MonoBehaviour
{
    public delegate void OnClickItem(SnatchTreasureLogInfo logInfo);

    public GameObject userHeadContainer;

    public GameObject cardHeadPrefab;

    public UILabel timeLabel;

    public UILabel userLabel;

    public UILabel resultLabel;

    public GameObject winBranch;

    public UILabel goodsNameLabel;

    public GameObject goodsHeadContainer;

    public GameObject goodsHeadPrefab;

    private OnClickItem onClickItemHander;
    private OnClickItem onClickUserHeadItemHander;

    private SnatchTreasureLogInfo mlogInfo;
    private GeneralCardHeadItem mGeneralCardHeadItem;
    private GameSmallHeadItem mGameSmallHeadItem;

    public void SetData(SnatchTreasureLogInfo logInfo, OnClickItem clickItemHander, OnClickItem clickUserHeadItemHander)
    {
        mlogInfo = logInfo;
        onClickItemHander = clickItemHander;
        onClickUserHeadItemHander = clickUserHeadItemHander;

        // The head is created only once. Its collider, drag-scroll and click listener are added
        // only if a head handler is supplied on that first call.
        if (null == mGeneralCardHeadItem)
        {
            GameObject headObj = NGUITools.AddChild(userHeadContainer, cardHeadPrefab);
            mGeneralCardHeadItem = headObj.GetComponent<GeneralCardHeadItem>();
            if (null != onClickUserHeadItemHander)
            {
                NGUITools.AddWidgetCollider(headObj);
                headObj.AddComponent<UIDragScrollView>();
                UIEventListener.Get(headObj).onClick = target =>
                {
                    // Reads the field rather than a captured argument, so a reused row reports
                    // whichever log it was last given.
                    onClickUserHeadItemHander(mlogInfo);
                };
            }
        }
        mGeneralCardHeadItem.SetData(mlogInfo.mMainTemplate, mlogInfo.mLevel, false, true, mlogInfo.mVipLevel);

        NGUITools.SetActive(winBranch, mlogInfo.mWin);
        timeLabel.text = TimeUtil.GetTimeDurationSoFar(mlogInfo.mFightTime);
        userLabel.text = mlogInfo.mName;
        userLabel.color = CardUtil.GetCardNameTextColor(ResourceType.RT_General, mlogInfo.mMainTemplate.mStar, mlogInfo.mMainTemplate.mQua);
        // A win that actually took a piece (mSnatchTreasure set) gets the light color and Desc1
        // text. A loss, or a win with nothing taken, gets the brown color, Desc2 and an empty
        // goods name.
        resultLabel.color = !mlogInfo.mWin || null == mlogInfo.mSnatchTreasure ? new Color(161.0f / 255, 99.0f / 255, 53.0f / 255) : new Color(232.0f / 255, 211.0f / 255, 165.0f / 255);
        resultLabel.text = !mlogInfo.mWin || null == mlogInfo.mSnatchTreasure ? LanguageMgr.languageData.treasureCarbonReport_Desc2 : LanguageMgr.languageData.treasureCarbonReport_Desc1;
        goodsNameLabel.text = !mlogInfo.mWin || null == mlogInfo.mSnatchTreasure ? string.Empty : mlogInfo.mSnatchTreasure.mName;
        // The goods icon is built lazily, the first time a row shows a taken piece.
        if (goodsNameLabel.text != string.Empty)
        {
            if (null == mGameSmallHeadItem)
            {
                GameObject g = NGUITools.AddChild(goodsHeadContainer, goodsHeadPrefab);
                mGameSmallHeadItem = g.GetComponent<GameSmallHeadItem>();
                g.AddComponent<UIDragScrollView>();
            }
            ResourceRewardInfo info = new ResourceRewardInfo();
            info.mTemplateId = mlogInfo.mSnatchTreasure.mTemplateId;
            info.mResourceType = ResourceType.RT_TREASURE_PIECES;
            mGameSmallHeadItem.SetData(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(info), null);
            // The name color comes from the treasure template looked up by mParam1. The icon
            // itself uses mTemplateId with the treasure-pieces resource type.
            TreasureTemplate template = GameApp.Inst.ModuleMgr.GetModule<ITreasure>().GetTreasureTemplate(mlogInfo.mSnatchTreasure.mParam1);
            goodsNameLabel.color = CardUtil.GetCardNameTextColor(ResourceType.RT_TREASURE_PIECES, template.mStar, template.mQua);
        }
    }

    /// <summary>
    /// Called through NGUI's OnClick message on this row's object, and does nothing when no item
    /// handler was given.
    /// </summary>
    private void OnClick()
    {
        if (null != onClickItemHander)
        {
            onClickItemHander(mlogInfo);
        }
    }

    public void Destroy(OnClickItem onClickItemHander, OnClickItem onClickUserHeadItemHanderSS)
    {
        this.onClickItemHander -= onClickItemHander;
        this.onClickUserHeadItemHander -= onClickUserHeadItemHander;
    }
}
