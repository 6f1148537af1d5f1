/*
 * Shows one level-unlock attribute row and styles it against the general's current level. The row
 * matching that level is highlighted, rows of higher levels are grayed, and rows with no effects
 * hide their name, value and selection marker. A bidirectional drag component is linked to the
 * inner and outer scroll views, so a drag on the row can move either list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 名将属性单条数据
/// </summary>
public class FamousAttributeItem : MonoBehaviour
{
    public UISprite iconSprite;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel valueLabel;
    public UISprite selSpri;
    public UIPaintAllWidgets paitAll;
    public GameObject effect;

    private FamousGeneral mFamousGeneral;
    private FamousGeneralLevelInfo mFamousGeneralLevelInfo;
    private UIBidirectionalDragScrollView bidirectionalDragScrollView;

    /// <summary>
    /// Gives the level of the entry that matches the general's current level, so GetLevelInfo must
    /// have found one.
    /// </summary>
    private int mLevel
    {
        get
        {
            return mFamousGeneralLevelInfo.mLevel;
        }
    }

    /// <summary>
    /// 设置属性列表中的数据
    /// </summary>
    /// <param name="info">名将等级解锁的属性数据</param>
    /// <param name="curFamousGeneral">当前的名将</param>
    /// <param name="bigScrollView">大滚动视图</param>
    /// <param name="smallScrollView">小滚动视图</param>
    public void SetData(FamousGeneralLevelInfo info, FamousGeneral curFamousGeneral, UIScrollView bigScrollView, UIScrollView smallScrollView)
    {
        if (info == null)
        {
            return;
        }

        // The scroll views are assigned only on the first call, and later calls keep that first
        // pair.
        if (bidirectionalDragScrollView == null)
        {
            bidirectionalDragScrollView = GetComponent<UIBidirectionalDragScrollView>();
            bidirectionalDragScrollView.verticalScrollView = smallScrollView;
            bidirectionalDragScrollView.horizontalScrollView = bigScrollView;
        }

        mFamousGeneral = curFamousGeneral;
        // The comparisons below use this current-level entry, not the info passed in.
        mFamousGeneralLevelInfo = GetLevelInfo();

        List<GeneralsEffect> effectList = info.mEffect;
        if (effectList.Count == 0)
        {
            NGUITools.SetActive(nameLabel.gameObject, false);
            NGUITools.SetActive(valueLabel.gameObject, false);
            NGUITools.SetActive(selSpri.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(selSpri.gameObject, info.mLevel == mLevel);

            showSelectEffect(info.mLevel == mLevel);

            // The current-level row gets the gold value colour and every other row gets the green
            // one.
            valueLabel.color = info.mLevel != mLevel ? new Color(141f / 255, 197f / 255, 19f / 255) : new Color(255f / 255, 206f / 255, 55f / 255);
            // With a current level of 5, a row of level 8 is grayed, while rows of level 5 or
            // below keep normal widgets.
            GrayAllWidgets(info.mLevel > mLevel);
            if (info.mLevel == mLevel)
            {
                valueLabel.color = new Color(255f / 255, 206f / 255, 55f / 255);
            }

            NGUITools.SetActive(nameLabel.gameObject, true);
            NGUITools.SetActive(valueLabel.gameObject, true);

            nameLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(effectList[0].mType);
            levelLabel.text = info.mLevel.ToString();
            // Only the first effect is shown, so a param of 15 reads "+15".
            valueLabel.text = string.Format("+{0}", effectList[0].mParam.ToString());
        }
    }

    private void showSelectEffect(bool show)
    {
        NGUITools.SetActive(effect.gameObject, false);
    }

    private void GrayAllWidgets(bool gray)
    {
        // Both branches set the same icon sprite; they differ only in graying or resetting the
        // widgets.
        if (gray)
        {
            paitAll.GrayAllWidgets();
            iconSprite.spriteName = "moodIcon";
        }else
        {
            paitAll.ResetAllWidget();
            iconSprite.spriteName = "moodIcon";
        }
    }
    
    private FamousGeneralLevelInfo GetLevelInfo()
    {
        foreach (var item in mFamousGeneral.mLevelInfo)
        {
            if (item.mLevel == mFamousGeneral.mLevel)
            {
                return item;
            }
        }
        return null;
    }
}
