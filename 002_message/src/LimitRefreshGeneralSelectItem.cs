/*
 * One option in the draw select list. It stores the draw data, the balance and its draw type,
 * styles itself for that type, and reports clicks to its owner.
 */
using UnityEngine;

public class LimitRefreshGeneralSelectItem : MonoBehaviour
{
    public UISprite bgSprite;
    public UILabel descLabel;
    public GameResourceItem resourceItem;

    public delegate void OnClickRefreshItem(LimitRefreshGeneral info,LimitRefreshType refreshType);

    public OnClickRefreshItem onClickRefreshItem;

    LimitRefreshGeneral mInfo;

    LimitRefreshType mRefreshType;

    int mCoinNum;

    public void SetData(LimitRefreshGeneral info, int realCoin,LimitRefreshType refreshType)
    {
        mInfo = info;

        mCoinNum = realCoin;

        mRefreshType = refreshType;

        SetState();
    }

    /// <summary>
    /// LRT_GoldAndScore shows the single cost. LRT_Multi hides the description and shows the
    /// multi-draw cost. Any other type leaves the item unchanged.
    /// </summary>
    void SetState()
    {
        switch (mRefreshType)
        {
            case LimitRefreshType.LRT_GoldAndScore:
                bgSprite.spriteName = "xunbaoyici";
                resourceItem.SetData(mInfo.mGoldCost,mCoinNum);
                break;
            case LimitRefreshType.LRT_Multi:
                bgSprite.spriteName = "xunshici";
                NGUITools.SetActive(descLabel.gameObject, false);
                NGUITools.SetActive(resourceItem.gameObject, true);
                resourceItem.SetData(mInfo.mGoldMulitCost, mCoinNum);
                break;
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the clicked object. If onClickRefreshItem is set, this passes it the
    /// stored data and type.
    /// </summary>
    void OnClick()
    {
        if (onClickRefreshItem != null)
        {
            onClickRefreshItem(mInfo, mRefreshType);
        }
    }
}
