/*
 * Fills two pooled lists of damage rows, one for the player's side and one for the rival's, and
 * scales every row's bar against one shared maximum. SetData first sizes each pool to its damage
 * list and flags both grids for repositioning. It then scans both lists for the largest damage and
 * finally hands each row its entry and that maximum. DamageStatsInfoItem draws a single row: name
 * with an optional wake-level icon, quality colour, damage value, fill bar and head.
 */
using UnityEngine;
using System.Collections.Generic;
using Spark;

/// <summary>
/// 战斗伤害统计窗口
/// </summary>
public class BattleDamageStatsWindow : UIBasePane
{
    #region UI Variables

    public UIButton _closeBtn;

    public UIGridPlusComp _selfGrid;
    public UIPrefabPool _selfPool;
    public UIGridPlusComp _rivalGrid;
    public UIPrefabPool _rivalPool;

    #endregion
    #region Inner Variables

    private List<DamageStatsInfoItem> mSelfItemList = new List<DamageStatsInfoItem>();
    private List<DamageStatsInfoItem> mRivalItemList = new List<DamageStatsInfoItem>();

    #endregion
    #region interface method

    /// <summary>
    /// 构建伤害统计
    /// </summary>
    /// <param name="damages"></param>
    public void SetData(MatchDamageInfo damages)
	{
        // The loops below index damages.mSelfDamage by position in mSelfItemList, so the spawned
        // item count must match the damage count.
        _selfPool.SetSpawnCount<DamageStatsInfoItem>(damages.mSelfDamage.Count, ref mSelfItemList);
        _selfGrid.repositionNow = true;
        _rivalPool.SetSpawnCount<DamageStatsInfoItem>(damages.mTargetDamage.Count, ref mRivalItemList);
        _rivalGrid.repositionNow = true;

        // Starting at -1, dmax stays -1 when both lists are empty. Because one maximum covers both
        // sides, bars compare across teams: self 300 and rival 600 give fills of 0.5 and 1.0.
        int dmax = -1;
        for (int i = 0; i < damages.mSelfDamage.Count; ++i)
        {
            if (dmax < damages.mSelfDamage[i].mDamage)
            {
                dmax = damages.mSelfDamage[i].mDamage;
            }
        }
        for (int i = 0; i < damages.mTargetDamage.Count; ++i)
        {
            if (dmax < damages.mTargetDamage[i].mDamage)
            {
                dmax = damages.mTargetDamage[i].mDamage;
            }
        }

        for (int i = 0; i < mSelfItemList.Count; i++)
        {
            mSelfItemList[i].SetData(damages.mSelfDamage[i], dmax);
        }
        for (int i = 0; i < mRivalItemList.Count; i++)
        {
            mRivalItemList[i].SetData(damages.mTargetDamage[i], dmax);
        }
	}
    #endregion
}


public class DamageStatsInfoItem : MonoBehaviour
{
    public UIRichText _nameLabel;
    public UILabel _valueLabel;
    public UISprite _percent;
    public GeneralCardHeadItem _head;
#region interface method

    public void SetData(MatchPlayerDamage info,int max)
    {
        LogWrapper.LogCritical(info.mName + " mAwakeAdvancedLevel:" + info.mAwakeAdvancedLevel.ToString());
        string iconName = CardUtil.GetWakeLevelSignSprName(info.mGenerals.mQua, info.mAwakeAdvancedLevel);
        if (string.IsNullOrEmpty(iconName))
        {
            _nameLabel.text = info.mName;
        }
        else
        {
            // When an icon name exists, it is put in front of the name as an inline image tag.
            _nameLabel.text = string.Format("<img name='{0}'></img>", iconName) + info.mName;
        }
        _nameLabel.fontColor = CardUtil.GetGeneralCardTextColor(info.mGenerals.mQua);
        _valueLabel.text =  info.mDamage.ToString();
        // A max of zero or less gives an empty bar rather than a division by zero; 150 of 600
        // fills 0.25.
        _percent.fillAmount = max > 0 ? (1.0f * info.mDamage) / max : 0f;
        _head.SetData(info.mGenerals, 1, false, false);
    }
    #endregion
}
