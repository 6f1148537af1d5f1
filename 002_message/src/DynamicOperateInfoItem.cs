/*
 * Builds one page of the general operation view for a single FamousGeneral. It shows the name and
 * level, a list of level-unlock attributes scrolled to the current level, the appearance model,
 * and an experience slider. SetGameItemData takes the first element of its data as the general and
 * calls UpdateData, and UpdateData can run again later to refresh after the general changes.
 * LevelInfoComparer orders level entries from the highest level down.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 名将操作一页的数据
/// </summary>
public class DynamicOperateInfoItem : UIDynamicScrollItem
{
    public UILabel nameLabel;
    public UILabel countLabel;
    public BigExpSliderItem expSliderItem;
    public DynamicAttributeItemContainer attriContainer;
    /// <summary>
    /// Looked up from attriContainer the first time the attribute list is filled, then kept.
    /// </summary>
    private UIPageControlComp attriPcc;
    public UITexture avatarTexture;
    public CardModelContainer cModel;

    private FamousGeneral mFamousGeneral;
    public FamousGeneral famousGeneral { get { return mFamousGeneral; } }
    /// <summary>
    /// Becomes true once the gesture handlers are wired, so later data changes skip that lookup.
    /// </summary>
    private bool init;
    private UIGestureDirection[] gesDirections;

    public override void SetGameItemData(ArrayList itemArr)
    {
        // Cleared first so an empty data array leaves no stale general behind, and UpdateData then
        // returns at once.
        mFamousGeneral = null;
        base.SetGameItemData(itemArr);
        if (itemArr.Count == 0)
        {
            return;
        }

        mFamousGeneral = itemArr[0] as FamousGeneral;
        UpdateData();

        if (!init)
        {
            if (gesDirections == null)
            {
                // Passing true also finds components on inactive children, so hidden directions
                // are wired as well.
                gesDirections = GetComponentsInChildren<UIGestureDirection>(true);
            }
            int len = gesDirections.Length;
            for (int i = 0; i < len; i++)
            {
                // Each gesture direction forwards to DragChangePage of the nearest UISwipeComp
                // above this page.
                gesDirections[i].showDirectionHandler = NGUITools.FindInParents<UISwipeComp>(transform).DragChangePage;
            }

            init = true;
        }
    }

    private void SetAppearanceData()
    {

        cModel.SetData(mFamousGeneral.mTemplate.mAppearanceData, true, false);
        // The model moves to (0, 2000) only when the object name contains "1" after its first
        // character; a name that starts with "1" gives index 0 and is left in place.
        if (gameObject.name.IndexOf("1") > 0)
        {
            cModel.transform.localPosition = new Vector3(0, 2000);
        }
    }

    private void SetAttributeList()
    {
        // Drops level-0 entries and sorts the rest highest first, so levels 0, 3, 10, 1 become 10,
        // 3, 1.
        ArrayList list = new ArrayList(mFamousGeneral.mLevelInfo.FindAll(item => item.mLevel != 0));
        list.Sort(new LevelInfoComparer());
        attriContainer.curFamousGeneral = mFamousGeneral;
        attriContainer.smallScrollView = attriContainer.GetComponent<UIScrollView>();
        // The outer scroll view is the nearest one above this page, and the inner one sits on
        // attriContainer itself.
        attriContainer.bigScrollView = GetComponentInParent<UIScrollView>();
        attriContainer.SetGameItemData(list);

        if (null == attriPcc)
        {
            attriPcc = attriContainer.GetComponent<UIPageControlComp>();
        }

        FamousGeneralLevelInfo lInfo = GetLevelInfo();
        int curPageIndex = attriPcc.pageCount - 1;
        // A level-0 general has no entry in the filtered list, so the view jumps to the last page
        // instead.
        if (mFamousGeneral.mLevel == 0)
        {
            attriContainer.SetDragAmount(curPageIndex);
        }
        else
        {
            // This is the position of the current level in the descending list, so level 3 in 10,
            // 3, 1 gives 1. That index and the first dynamic row's grid produce the drag amount.
            int pageIndex = list.IndexOf(lInfo);
            float dragAmount = CardUtil.SetScrollDragAmount(attriContainer.GetComponent<UIScrollView>(), attriContainer.mDynamicItems[0].GetComponent<UIGridPlusComp>(), pageIndex, 2, list.Count, false);
            attriContainer.SetDragAmount(0, dragAmount);
        }
    }

    /// <summary>
    /// Searches linearly for the entry whose level equals the general's level, and returns null
    /// when none matches.
    /// </summary>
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

    public void UpdateData()
    {
        if (mFamousGeneral == null)
        {
            return;
        }

        nameLabel.text = mFamousGeneral.mTemplate.mName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mFamousGeneral.mTemplate.mQua);
        countLabel.text = mFamousGeneral.mLevel.ToString();

        SetAttributeList();
        SetAppearanceData();

        // At level 80 the experience slider is hidden. Any other level shows current exp against
        // GetCurLevelNeedExp with a rich-text caption.
        if (mFamousGeneral.mLevel == 80)
        {
            NGUITools.SetActive(expSliderItem.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(expSliderItem.gameObject, true);
            // The caption joins the first language string, the GetMultiPort value followed by a
            // percent sign, an empty slot, and the second language string.
            string desc = string.Format("<font color='#ffffff'><effect style='Outline' color='#773f0b' x='1' y='1'><gradient topColor='#fffce1' bottomColor='#eabc85'>{0}</gradient></effect></font><font name='Arial' size='20' color='#88D52C'>{1}%</font>{2}{3}",
                                                            LanguageMgr.languageData.famousGeneral_ExpDesc_1,
                                                            mFamousGeneral.GetMultiPort(),
                                                            string.Empty,
                                                            LanguageMgr.languageData.famousGeneral_ExpDesc_2);

            expSliderItem.SetData(mFamousGeneral.mExp, mFamousGeneral.GetCurLevelNeedExp(), desc, true);
        }
    }

    public void PlayAvatarAnimation()
    {
        cModel.PlayNextClickAnimation();
    }

    private void OnDestroy()
    {
        // When the avatar texture is a RenderTexture, its resources are released as the page is
        // destroyed.
        RenderTexture texture = avatarTexture.mainTexture as RenderTexture;
        if (null != texture)
        {
            texture.Release();
        }
    }
}

class LevelInfoComparer : IComparer
{
    #region IComparer Members

    ///<summary>
    /// 根据优先返回的结果影响排序
    ///<param name="x">比较者</param>
    ///<param name="y">被比较者</param>
    ///</summary>
    public int Compare(object x, object y)
    {
        // A null argument on either side returns 1 without comparing.
        if (x == null || y == null)
        {
            //一定不相等直接返回
            return 1;
        }
        else
        {
            // Compares y to x rather than x to y, so higher levels sort first.
            int i = (y as FamousGeneralLevelInfo).mLevel.CompareTo((x as FamousGeneralLevelInfo).mLevel);
            return i;
        }
    }

    #endregion
}
