/*
 * Runs the fight-spirit enhancement pane, which holds a paged swipe list, a dynamic scroll of
 * FightSpiritReforceItem previews and a container of selectable material spirits. SetData passes
 * the caller's handler delegates into the selection container and the first two preview items. It
 * then scrolls the previews to the selected spirit, wires the page buttons and finally calls
 * setRightContainerState to pick which right-hand panel shows. FreshSelectItems repeats only the
 * right-side refresh. SetSelected updates counters and the confirm button after each material
 * pick. GetShowAttrData reads the preview of the matching item, which ShowAnimationAtt can then
 * play as the gain animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightSpiritReforceWindow : UIBasePane {
    public FightSpiritItemSelectContainer fightSpiritItemsSelectContainer;
    public UIDynamicScorllComp dynamicScrollComp;
    public UISwipeComp leftSwipeComp;
    /// <summary>
    /// Not serialized; SetData fetches it from leftSwipeComp the first time and reuses it after
    /// that.
    /// </summary>
    UIScrollView leftScrollView;
    public UIScrollBar rightScrollBar;
    public UIPanel bottomAlphaPanel;
    public UILabel selectLabel;
    public UILabel addExpLabel;
    public Transform btnEffect;//按钮特效
    public UILabel titleLabel;//直接强化标题
    public UIButton comfirmReforceBt;
    public UIButton leftPageBt;
    public UIButton rightPageBt;
    public UIButton selectByStarBt;
    public UIButton goHuntBt;
    public UIPanel noItemContainer;
    public UIPanel maxLevelItemContainer;
    public SelectFightSpiritItem.OnClickFightSpiritItemHandler onClickFightSpiritItemHandler;
    public FightSpiritReforceItem.OnGetPreViewInfoHandler onGetPreViewInfoHandler;
    public FightSpiritReforceItem.OnGetOneLevelPreviewInfoHandler onGetOneLevelPreviewInfoHandler;
    public FightSpiritReforceItem.OnHandlerFightSpiritePosHandler onHandlerFightSpiritePosHandler;
    public OnChangePageDataHandler onChangePageDataHandler;
    public GameAnimationShowAttr animationShowAttr;
    public UIRichText levelUpLabel;

    public delegate void OnChangePageDataHandler(FightSpirit fightSpirit);

    public void SetData(ArrayList dataList, ArrayList handlelist,FightSpirit selectFightSpirite, bool canHandlePos) {
        NGUITools.SetActive(leftPageBt.gameObject, canHandlePos);
        NGUITools.SetActive(rightPageBt.gameObject, canHandlePos);
        if (leftScrollView == null) {
            leftScrollView = leftSwipeComp.GetComponent<UIScrollView>();
        }
        // Dragging the swipe list is allowed only when positions can be handled, matching the
        // visibility of the two page buttons above.
        leftScrollView.enabled = canHandlePos;
        fightSpiritItemsSelectContainer.onClickFightSpiritItemHandler = onClickFightSpiritItemHandler;
        fightSpiritItemsSelectContainer.offBottom = 0;
        fightSpiritItemsSelectContainer.SetGameItemData(dataList);
        FightSpiritReforceItem item;
        // Only the first two dynamic items get the handlers, so dynamicItems must hold at least
        // two FightSpiritReforceItem entries.
        for (int i = 0; i < 2; i++) {
            item = dynamicScrollComp.dynamicItems[i] as FightSpiritReforceItem;
            item.onGetPreViewInfoHandler = onGetPreViewInfoHandler;
            item.onGetOneLevelPreviewInfoHandler = onGetOneLevelPreviewInfoHandler;
            item.onHandlerFightSpiritePosHandler = onHandlerFightSpiritePosHandler;
            item.canHandlePos = canHandlePos;
        }
        // IndexOf returns -1 when the selected spirit is not in handlelist, and that value goes to
        // SetDragAmount unchanged.
        int index = handlelist.IndexOf(selectFightSpirite);
        dynamicScrollComp.SetGameItemData(handlelist);
        dynamicScrollComp.SetDragAmount(index, false);

        
        leftSwipeComp.Init(true, 0);
        // EventDelegate.Set replaces earlier onClick delegates, so calling SetData again does not
        // stack page handlers.
        EventDelegate.Set(leftPageBt.onClick, () => {
            leftSwipeComp.PageUp();
        });
        EventDelegate.Set(rightPageBt.onClick, () => {
            leftSwipeComp.PageDown();
        });
        // The enabled states are read once right after Init and then kept current by the
        // page-change callback below.
        rightPageBt.isEnabled = leftSwipeComp.pcc.pageDownEnable;
        leftPageBt.isEnabled = leftSwipeComp.pcc.pageUpEnable;
        leftSwipeComp.pcc.pageChangeHandler = (int curPageIndex, UIPageControlComp.PageChangeTo state) => {
            rightPageBt.isEnabled = leftSwipeComp.pcc.pageDownEnable;
            leftPageBt.isEnabled = leftSwipeComp.pcc.pageUpEnable;
            if (onChangePageDataHandler != null) {
                // Only element 0 of the new page's data is reported, read as a FightSpirit.
                onChangePageDataHandler(leftSwipeComp.pcc.GetPageData(curPageIndex)[0] as FightSpirit);
            }
        };
        setRightContainerState(dataList,selectFightSpirite);
    }

    public void FreshSelectItems(ArrayList dataList, FightSpirit mainFs) {
        fightSpiritItemsSelectContainer.SetGameItemData(dataList);
        setRightContainerState(dataList,mainFs);
    }

    /// <summary>
    /// Picks one of three states in priority order: level cap reached, no materials, or the normal
    /// material list. The cap is GetLimitLevel. For example, with mLevel 40 and a limit of 40, the
    /// max-level panel shows even when dataList has items.
    /// </summary>
    void setRightContainerState(ArrayList dataList, FightSpirit mainFs) {
        int maxExp = mainFs.GetLimitLevel();
        int reallyMaxExp = mainFs.GetMaxLevel();

        int curLevel = mainFs.mLevel;
        ShowBtnEffect(false);
        if (curLevel >= maxExp) {
            //现实最高级
            comfirmReforceBt.isEnabled = false;
            selectByStarBt.isEnabled = false;
            NGUITools.SetActive(rightScrollBar.gameObject, false);
            NGUITools.SetActive(noItemContainer.gameObject, false);
            NGUITools.SetActive(fightSpiritItemsSelectContainer.gameObject, false);
            NGUITools.SetActive(maxLevelItemContainer.gameObject, true);
            return;
        }
        // Reached only below the cap, so an empty list shows the no-item panel with confirm and
        // select-by-star disabled.
        if (dataList.Count < 1) {
            comfirmReforceBt.isEnabled = false;
            selectByStarBt.isEnabled = false;
            NGUITools.SetActive(rightScrollBar.gameObject, false);
            NGUITools.SetActive(maxLevelItemContainer.gameObject, false);
            NGUITools.SetActive(fightSpiritItemsSelectContainer.gameObject, false);
            NGUITools.SetActive(titleLabel.gameObject, true);
            NGUITools.SetActive(noItemContainer.gameObject, true);
            return;
        }
        // SetSelected can disable confirm again later when nothing is picked.
        comfirmReforceBt.isEnabled = true;
        selectByStarBt.isEnabled = true;
        NGUITools.SetActive(maxLevelItemContainer.gameObject, false);
        NGUITools.SetActive(noItemContainer.gameObject, false);
        NGUITools.SetActive(rightScrollBar.gameObject, true);
        NGUITools.SetActive(bottomAlphaPanel.gameObject, true);
        NGUITools.SetActive(titleLabel.gameObject, true);
        NGUITools.SetActive(fightSpiritItemsSelectContainer.gameObject, true);
    }

    public void ShowBtnEffect(bool isShow) {
    }

    /// <summary>
    /// Refreshes every dynamic item, not only the two wired in SetData.
    /// </summary>
    public void FreshCurrentPrewInfo() {
        int length = dynamicScrollComp.dynamicItems.Length;
        FightSpiritReforceItem item;
        for (int i = 0; i < length; i++) {
            item = dynamicScrollComp.dynamicItems[i] as FightSpiritReforceItem;
            item.FreshViewData();
        }
    }

    public void ShowAnimationAtt(FightSpirit curFightSpirit, List<AttrShowAddValue> attr, int upLevel) {
        // Reset clears earlier queued shows, so repeated calls do not pile up entries.
        animationShowAttr.Reset();
        if (upLevel != 0) {
            //等级增长 (value)atk增长
            levelUpLabel.text = string.Format("{1} <gradient topColor='#eafe51' bottomColor='#7fc629'>{2}</gradient><font name='Arial'>{0}</font><gradient topColor='#eafe51' bottomColor='#7fc629'>{3}</gradient>",
                upLevel, LanguageMgr.languageData.text_reforeceSuccess, LanguageMgr.languageData.general_reforceUp, LanguageMgr.languageData.general_reforceLevel);
            // Queued at the front so the level line comes before the attribute list added next.
            animationShowAttr.AddOtherShow(levelUpLabel.transform, GameAnimationShowAttr.ShowInListPosition.front, false);
        }
        animationShowAttr.AddAttrShow(attr, true);
    }
    /// <summary>
    /// Returns the showAttrs and upLevel of the first item whose spirit has the same mId. With no
    /// match, upLevel stays 0 and the list is empty, so ShowAnimationAtt then skips the level line.
    /// </summary>
    public List<AttrShowAddValue> GetShowAttrData(FightSpirit curFightSpirit, out int upLevel) {
        int length = dynamicScrollComp.dynamicItems.Length;
        FightSpiritReforceItem item;
        upLevel = 0;
        for (int i = 0; i < length; i++) {
            item = dynamicScrollComp.dynamicItems[i] as FightSpiritReforceItem;
            if (item.curFightSpirit != null && item.curFightSpirit.mId == curFightSpirit.mId) {
                upLevel = item.upLevel;
                return item.showAttrs;
            }
        }
        return new List<AttrShowAddValue>();
    }

    /// <summary>
    /// A count of zero hides both labels and disables confirm. For example, 3 picks with totalPrice
    /// 1200 show "3" and "+1200".
    /// </summary>
    public void SetSelected(List<FightSpirit> selectItemList, int totalPrice,bool isGaryOther,FightSpirit selectFightSpirit = null) {
        int count = selectItemList.Count;
        NGUITools.SetActive(selectLabel.parent.gameObject, count > 0);
        NGUITools.SetActive(addExpLabel.parent.gameObject, count > 0);
        comfirmReforceBt.isEnabled = (count > 0);
		fightSpiritItemsSelectContainer.isGaryOther = isGaryOther;
		fightSpiritItemsSelectContainer.SetItemsSelect(selectItemList,selectFightSpirit);
        selectLabel.text = count.ToString();
        addExpLabel.text = string.Format("+{0}", totalPrice);
    }
}
