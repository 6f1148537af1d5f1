/*
 * Fills the faction hall construction panel. The header labels show the faction's name, level,
 * building points and personal contribution, with either the upgrade cost or the max-level tip.
 * While buildRefresh is false, it builds pooled build items sized as three cells per page and
 * wires the swipe and page buttons. When buildRefresh is true, it only refreshes each item's built
 * state. Contribution logs fill the fixed rich-text slots in order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FactionHallConstructPanel : MonoBehaviour
{
    public UILabel factionNameLabel;
    public UILabel factionLevelLabel;
    public UILabel factionConstructLabel;
    public UIRichText factionUpgradeLabel;
    public UILabel factionMaxLevelTips;
    public UILabel personContributeLabel;
    public UIGridPlusComp logGrid;
    public UIRichText[] logRichTexts;
    public UIScrollView scrollView;

    public UIGridPlusComp pageGrid;
    public UIPrefabPool pool;
    public UIPageControlComp pcc;
    public UISwipeComp swipeComp;
    public UIWidget sumObj;
    public UIButton leftPageBt;
    public UIButton rightPageBt;

    List<FactionHallBuildItem> factionHallBuildItems = new List<FactionHallBuildItem>();

    /// <summary>
    /// This flag is never changed here. While it is false, each SetData rebuilds the pages; while
    /// it is true, SetData only refreshes the existing items.
    /// </summary>
    public bool buildRefresh = false;


    public void SetData(MyFactionInfo myFactionInfo, FactionHallBuildItem.GetUserInfo getUserInfo, FactionHallBuildItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {

        factionNameLabel.text = myFactionInfo.mBaseInfo.mFactionName;
        factionLevelLabel.text = "Lv." + myFactionInfo.mBaseInfo.mFactionLevel;
        factionConstructLabel.text = myFactionInfo.mFactionbuilding.ToString();
        factionUpgradeLabel.text = string.Format("<font name='Arial' size='22' >{0}</font>", myFactionInfo.mHall.mUpgradeNeedBuild) + LanguageMgr.languageData.faction_construct;
        personContributeLabel.text = myFactionInfo.mRemainContribute.ToString();
        // At or above level 20 the upgrade cost row is hidden and the max-level tip is shown
        // instead.
        if (myFactionInfo.mBaseInfo.mFactionLevel >= FactionConst.MAX_BUILDING_LEVEL)
        {
            NGUITools.SetActive(factionMaxLevelTips.gameObject, true);
            NGUITools.SetActive(factionUpgradeLabel.transform.parent.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(factionMaxLevelTips.gameObject, false);
            NGUITools.SetActive(factionUpgradeLabel.transform.parent.gameObject, true);
        }

        if (!buildRefresh)
        {
            // The handler is cleared so none from an earlier fill runs while the page data and
            // items are rebuilt. It is reinstalled below.
            swipeComp.pcc.pageChangeHandler = null;
            List<FactionBuildTemplate> buildings = myFactionInfo.mHall.mBuildings; ;
            pcc.pageData = new ArrayList(buildings);
            int itemSum = buildings.Count;
            pool.SetSpawnCount(itemSum, ref factionHallBuildItems);
            for (int i = 0; i < itemSum; i++)
            {
                FactionHallBuildItem factionBuildItem = factionHallBuildItems[i];
                factionBuildItem.getUserInfo = getUserInfo;
                factionBuildItem.onClickItemButtonHandler = onClickItemButtonHandler;
                factionBuildItem.SetData(buildings[i],myFactionInfo);
            }
            pageGrid.Reposition();
            // Content width is three cells per page: with cellWidth 200 and 2 pages the content is
            // 1200 wide.
            sumObj.width = (int)pageGrid.cellWidth * 3 * pcc.pageCount;
            SetCurrentSectionData(0);
            swipeComp.pcc.pageChangeHandler = (curPageIndex, state) =>
            {
                SetCurrentSectionData(curPageIndex);
            };
            EventDelegate.Set(leftPageBt.onClick, delegate()
            {
                swipeComp.PageUp();
            });

            EventDelegate.Set(rightPageBt.onClick, delegate()
            {
                swipeComp.PageDown();
            });

            scrollView.ResetPosition();
            float tempf1 = pageGrid.cellWidth;
            // cellWidth is tripled only while swipeComp.Init runs, so the swipe sees one page as
            // three cells. It is then restored so the grid layout is unchanged.
            pageGrid.cellWidth = pageGrid.cellWidth * 3;
            swipeComp.Init();
            pageGrid.cellWidth = tempf1;
        }
        else 
        {
            for (int i = 0; i < factionHallBuildItems.Count; i++) 
            {
                FactionHallBuildItem factionBuildItem = factionHallBuildItems[i];               
                factionBuildItem.RefreshBuildState(myFactionInfo);
            }
        }

        int logCount = logRichTexts.Length;
        List<FactionMemberContributeInfo> memberContribuestInfo = myFactionInfo.mHall.mMemberContribute;
        int logHallSum = memberContribuestInfo.Count;
        // With 5 log slots and 3 contributions, slots 0 to 2 get text and slots 3 and 4 are
        // cleared. Contributions beyond the number of slots are not shown.
        for (int i = 0; i < logCount; i++)
        {
            if (i < logHallSum)
            {
                logRichTexts[i].text = MemberContributeInfoToString(memberContribuestInfo[i]);
            }
            else 
            {
                logRichTexts[i].text = string.Empty;
            }
        }

    }

    /// <summary>
    /// The page index is not used; the buttons follow the page control's up and down flags.
    /// </summary>
    void SetCurrentSectionData(int curPageIndex)
    {
        rightPageBt.isEnabled = swipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = swipeComp.pcc.pageUpEnable;
    }

    string MemberContributeInfoToString(FactionMemberContributeInfo memberContribute)
    {
        // The member name is colored by the contribution template's quality and given a shadow. It
        // is then placed, together with the value, into the localized log template.
        string nameStr = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>", memberContribute.mName, NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(memberContribute.mContributeTemplate.mQua)));
        return string.Format(LanguageMgr.languageData.faction_buildingLog, nameStr, memberContribute.mContributeValue);

    }

    public void Dispose(FactionHallBuildItem.GetUserInfo getUserInfo, FactionHallBuildItem.OnClickItemButtonHandler onClickItemButtonHandler)
    {

    }
}
