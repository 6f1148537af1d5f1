/*
 * Shows one hall construction option. SetData stores the build template, fills the name, sprite
 * and reward labels, hooks the build button once, and calls RefreshBuildState. That refresh shows
 * the cost against the user's money or diamonds, read through the getUserInfo callback. It also
 * swaps the build button for the built marker once the faction has built that level.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactionHallBuildItem : MonoBehaviour
{
    public UILabel constructTypeName;//建造种类名称
    public UISprite constructSprite;//建造种类图片
    public UILabel factionConstructValue;//名望获得数量
    public UILabel personContributeValue;//个人贡献获得数量
    public GameResourceItem resourceItem;//建造消耗数量
    public UIButton constructBtn;//建造按钮
    public UISprite constructedSpri;
    public delegate void OnClickItemButtonHandler(FactionBuildTemplate factionBuildTemplate);

    public delegate UserInfo GetUserInfo();

    private FactionBuildTemplate mFactionBuildTemplate;

    public GetUserInfo getUserInfo;
    public OnClickItemButtonHandler onClickItemButtonHandler;
    /// <summary>
    /// This flag guards the button hookup, so refilling a reused item registers the click handler
    /// only once.
    /// </summary>
    bool init = false;
    public void SetData(FactionBuildTemplate factionBuildTemplate, MyFactionInfo myFactionInfo)
    {
        mFactionBuildTemplate = factionBuildTemplate;
        constructTypeName.text = factionBuildTemplate.mName;
        constructSprite.spriteName = GetConstructSpriteName(factionBuildTemplate.mBuildLevel);
        factionConstructValue.text = "+" + factionBuildTemplate.mRewardBuild;
        personContributeValue.text = "+" + factionBuildTemplate.mRewardContribute;
        if (!init)
        {
            init = true;
            EventDelegate.Set(constructBtn.onClick, OnClickConstructHandler);
        }
        RefreshBuildState(myFactionInfo);
    }

    public void RefreshBuildState(MyFactionInfo myFactionInfo)
    {
        // Gold costs are checked against money, and any other cost type against diamonds.
        // getUserInfo must be assigned before this runs.
        resourceItem.SetData(mFactionBuildTemplate.mCostCount, mFactionBuildTemplate.mCostType == FactionBuildCostType.FBCT_Gold ? CurrencyType.CT_Money : CurrencyType.CT_Diamond, mFactionBuildTemplate.mCostType == FactionBuildCostType.FBCT_Gold ? getUserInfo().mMoney : getUserInfo().mDiamond, true);
        bool hasBuild = HasBuild(myFactionInfo.mHall.mFactionBuildInfos);
        NGUITools.SetActive(constructedSpri.gameObject, hasBuild);
        NGUITools.SetActive(constructBtn.gameObject, !hasBuild);
    }

    /// <summary>
    /// Matches by build level and returns the first match's built flag. With no match, the level
    /// counts as not built.
    /// </summary>
    bool HasBuild(List<FactionBuildInfo> mFactionBuildInfos)
    {
        for (int i = 0; i < mFactionBuildInfos.Count;i++ )
        {
            if (mFactionBuildInfos[i].mTemplate.mBuildLevel == mFactionBuildTemplate.mBuildLevel)
            {
                return mFactionBuildInfos[i].mHasBuild;
            }
        }
        return false;
    }

    void OnClickConstructHandler() 
    {
        if (onClickItemButtonHandler != null) 
        {
            onClickItemButtonHandler(mFactionBuildTemplate);
        }
    }

    string GetConstructSpriteName(int level)
    {
        // Level 1 gives di and level 2 gives zhongji. Every other level, including those outside 1
        // to 5, gives gaoji.
        string spriteName = "gaoji";
        switch (level)
        {
            case 1:
                spriteName = "di";
                break;

            case 2:
                spriteName = "zhongji";
                break;

            case 3:
                spriteName = "gaoji";
                break;

            case 4:
                spriteName = "gaoji";
                break;

            case 5:
                spriteName = "gaoji";
                break;
        }
        return spriteName;
    }
}
