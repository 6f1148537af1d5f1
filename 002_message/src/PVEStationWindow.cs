/*
 * Shows one PVE section as a horizontal pick-scroll of NPC items, with the section's star total,
 * reward boxes and a detail panel for the centered NPC. SetData builds the NPC list, spawns and
 * binds the items, and registers StartCenterOnItem to run once on the next grid reposition. That
 * method either centers straight on the target NPC or plays an unlock sequence: it centers on the
 * last NPC, shows the target locked, unlocks it after 0.15s and scrolls to it 0.15s later.
 * Whenever a pick settles, OnScrollPickFinish records the index and refreshes the NPC name, stars,
 * energy cost, selection items and reward lists. The owner supplies callbacks for reward data and
 * last fight time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEStationWindow : UIBasePane
{
    public UIButton formationBt;

    public UIButton rankBt;

    public UILabel starLabel;

    public UIPrefabPool stationItemPrefab;

    public UIGridPlusComp grid;

    public UIScrollViewPick scrollViewPick;

    public UIScrollView scrollView;

    public UISelectOneComp selectOneComp;

    public UILabel stationNameLabel;

    public UIButton leftScrollBt;

    public UIButton rightScrollBt;

    public UIGridPlusComp boxContainer;

    public UIPrefabPool rewardBoxPrefabPool;

    public UIProgressBar rewardBoxProBar;

    public RewardBoxItem.OnBoxRewardItemClick OnBoxRewardItemClickHandler;

    public PVEStationWindow.OnClickNpcHandler onClickNpcHandler;

    /// <summary>
    /// Index of mustSelectNpc in mNpcList, or -1 if it is not there. It is the centering target and
    /// the one disabled item that can still be centered.
    /// </summary>
    private int initTweenTargetIndex;

    private List<PVENpcItem> stationItems = new List<PVENpcItem>();

    private List<RewardBoxItem> rewardBoxItems = new List<RewardBoxItem>();

    private List<GameSmallHeadItem> dropItems = new List<GameSmallHeadItem>();

    private List<GameSmallHeadItem> shItems = new List<GameSmallHeadItem>();

    /// <summary>
    /// The NPCs actually shown. Item i in stationItems is bound to entry i of this list.
    /// </summary>
    private List<PveNpc> mNpcList;

    /// <summary>
    /// Set after the first SetData, so the scroll, clip and button listeners are attached only
    /// once, however many times SetData runs.
    /// </summary>
    private bool init;

    /// <summary>
    /// Index of the NPC chosen by the last finished pick. It stays -1 until the first pick, and
    /// FreshUI indexes mNpcList with it, so FreshUI needs a finished pick first.
    /// </summary>
    public int mSelectIndex = -1;

    /// <summary>
    /// Taken from SetData and also set to true when the user drags off center. It decides whether
    /// StartCenterOnItem animates and whether the animation callback fires when a pick finishes.
    /// </summary>
    private bool mShowAni;

    public UILabel nameLabel;

    public UILabel numLabel;

    public GameResourceItem costEnergyResItem;

    public GameObject emptyReward1TipGo;

    public UIGridPlusComp reward1Container;

    public UIPrefabPool reward1Pool;

    public GameObject emptyReward2TipGo;

    public UIGridPlusComp reward2Container;

    public UIPrefabPool reward2Pool;

    public PVENpcStarValueItem starValueItem;

    public UISelectOneComp selectSelectionOneComp;

    private PVESelectionItem[] selectionItems;

    public PVESelectionItem.OnSelectionItemClick OnSelectionItemClickHandler;

    public PVEStationWindow.OnGetRewardInfoVOList onGetRewardInfoVOList;

    public GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler;

    public PVEStationWindow.OnStationNpcChangeHandler onStationNpcChangeHandler;

    public PVEStationWindow.OnGetLastFightTimeHandler onGetLastFightTimeHandler;

    private PveNpc mLastSelectNpc;

    private int mSelectSelectionItemIndex;

    public PVEStationWindow.OnDoAnimationHandler onDoAnimationHandler;

    public int selectSelectionItemIndex
    {
        set
        {
            this.mSelectSelectionItemIndex = value;
        }
    }

    public void SetData(List<PveSection> pveSectionList, PveSection pveSection, PveNpc lastSelectNpc, PveNpc mustSelectNpc, bool showAni, int selectSelectionItemIndex)
    {
        this.mShowAni = showAni;
        this.mLastSelectNpc = lastSelectNpc;
        // Logs the previous value before it is overwritten.
        LogWrapper.LogInfo("init mSelectSelectionItemIndex" + this.mSelectSelectionItemIndex);
        this.mSelectSelectionItemIndex = selectSelectionItemIndex;
        this.mNpcList = this.GetShowData(pveSection);
        this.initTweenTargetIndex = this.mNpcList.IndexOf(mustSelectNpc);
        int count = this.mNpcList.Count;
        this.stationItemPrefab.SetSpawnCount<PVENpcItem>(count, ref this.stationItems);
        this.stationNameLabel.text = pveSection.mName;
        // Clears the station selection, so no item is highlighted until centering finishes and
        // OnScrollPickFinish sets it.
        this.selectOneComp.selectIndex = -1;
        for (int i = 0; i < count; i++)
        {
            PVENpcItem stationItem = this.stationItems[i];
            // Clicking an item repositions the grid and scrolls that item to the center. The pick
            // then ends in OnScrollPickFinish.
            stationItem.onClickStationItemHandler = ((Transform t) =>
            {
                this.grid.Reposition();
                this.scrollViewPick.CenterItemPick(t, true);
            });
            stationItem.SetData(this.mNpcList[i], this.mNpcList[i].mLocked);
        }
        this.grid.repositionNow = true;
        // Assigning the delegate replaces any earlier one. StartCenterOnItem removes itself, so it
        // runs once per SetData.
        this.grid.onReposition = new UIGridPlusComp.OnReposition(this.StartCenterOnItem);
        if (!this.init)
        {
            // When the user drags the centered item past the threshold, the selection is cleared
            // and the grid repositioned. mShowAni is also set, so the next finished pick reports
            // the end of the animation.
            this.scrollView.panel.onClipMove = delegate(UIPanel panel)
            {
                bool flag = null != this.scrollViewPick.centeredObject;
                if (flag)
                {
                    bool flag2 = this.scrollViewPick.IsOutThresholdOffCenter();
                    if (flag2)
                    {
                        this.selectOneComp.selectIndex = -1;
                        this.mShowAni = true;
                        this.grid.Reposition();
                    }
                }
            };
            // Disabled items cannot be centered, except the target NPC, so the target can still be
            // reached while it is shown as locked. A null transform is always allowed.
            this.scrollViewPick.canCenteredOnHandler = delegate(Transform t)
            {
                if (null != t)
                {
                    PVENpcItem component = t.GetComponent<PVENpcItem>();
                    return component.state != UISelectItem.State.disable || this.stationItems.IndexOf(component) == this.initTweenTargetIndex;
                }
                return true;
            };
            this.scrollViewPick.onFinished = new SpringPanel.OnFinished(this.OnScrollPickFinish);
            EventDelegate.Set(this.leftScrollBt.onClick, delegate
            {
                // Moves left only when a previous item exists and is not disabled. This needs a
                // centered object to be present.
                int num = this.stationItems.IndexOf(this.scrollViewPick.centeredObject.GetComponent<PVENpcItem>());
                bool flag = num > 0 && this.stationItems[num - 1].state != UISelectItem.State.disable;
                if (flag)
                {
                    this.scrollViewPick.CenterItemPick(this.stationItems[num - 1].transform, true);
                }
            });
            EventDelegate.Set(this.rightScrollBt.onClick, delegate
            {
                int num2 = this.stationItems.IndexOf(this.scrollViewPick.centeredObject.GetComponent<PVENpcItem>());
                bool flag2 = num2 < this.stationItems.Count - 1 && this.stationItems[num2 + 1].state != UISelectItem.State.disable;
                if (flag2)
                {
                    this.scrollViewPick.CenterItemPick(this.stationItems[num2 + 1].transform, true);
                }
            });
            // selectIndex is -1 here, so both buttons are enabled unless the list is empty.
            // OnScrollPickFinish sets their real state.
            this.SetScrollBtEnable(this.selectOneComp.selectIndex);
            this.init = true;
        }
        this.starLabel.text = pveSection.GetSectionSatrCount().ToString();
        this.CreatRewardBox(pveSection.mRewards, pveSection.GetSectionSatrCount(), pveSection.GetSectionMaxStarCount());
    }

    private void StartCenterOnItem()
    {
        LogWrapper.LogInfo("START CENTER ON Item");
        // Removing the handler before anything else makes the centering run only for the first
        // reposition after SetData.
        this.grid.onReposition -= new UIGridPlusComp.OnReposition(this.StartCenterOnItem);
        bool flag = this.mShowAni;
        if (flag)
        {
            // Starts on the last selected NPC. If it is not in the list, the index is -1 and
            // CenterItemAni does nothing.
            this.CenterItemAni(this.mNpcList.IndexOf(this.mLastSelectNpc), false);
            this.onDoAnimationHandler(true);
            PveNpc pveNpc = this.mNpcList[this.initTweenTargetIndex];
            LogWrapper.LogInfo("set npc lock status : " + pveNpc.mNpcId);
            PVENpcItem item = this.stationItems[this.initTweenTargetIndex];
            // Binds the target as locked for 0.15 seconds. The coroutine then rebinds it unlocked
            // and, after another 0.15 seconds, scrolls to it with animation.
            item.SetData(pveNpc, true);
            // The newly reached NPC starts at its first selection item.
            this.mSelectSelectionItemIndex = 0;
            base.StartCoroutine(this.StartCoroutineToChangeState(pveNpc, item, 0.15f));
        }
        else
        {
            this.CenterItemAni(this.initTweenTargetIndex, false);
        }
    }

    private IEnumerator StartCoroutineToChangeState(PveNpc npc, PVENpcItem item, float time)
    {
        yield return new WaitForSeconds(time);
        LogWrapper.LogInfo("reset npc lock status : " + npc.mNpcId);
        item.SetData(npc, false);
        base.StartCoroutine(this.StartCoroutineToCenterItem(this.initTweenTargetIndex, true, 0.15f));
        yield break;
    }

    private IEnumerator StartCoroutineToCenterItem(int centerIndex, bool showAni, float time)
    {
        yield return new WaitForSeconds(time);
        this.CenterItemAni(centerIndex, showAni);
        yield break;
    }

    private void CenterItemAni(int centerIndex, bool showAni)
    {
        LogWrapper.LogInfo(centerIndex + "center some item" + showAni);
        // Indices outside 0 to Count - 1, such as -1 from a failed IndexOf, are ignored.
        bool flag = centerIndex <= this.stationItems.Count - 1 && centerIndex >= 0;
        if (flag)
        {
            this.scrollViewPick.CenterItemPick(this.stationItems[centerIndex].transform, showAni);
        }
    }

    private void OnScrollPickFinish()
    {
        bool flag = this.mShowAni;
        if (flag)
        {
            this.onDoAnimationHandler(false);
        }
        PVENpcItem component = this.scrollViewPick.centeredObject.GetComponent<PVENpcItem>();
        int num = this.stationItems.IndexOf(component);
        // The index passed to SetData applies only to the first pick. Every later pick resets the
        // selection to the first item.
        bool flag2 = this.mSelectIndex != -1;
        if (flag2)
        {
            this.mSelectSelectionItemIndex = 0;
        }
        this.mSelectIndex = num;
        component.showAni = this.mShowAni;
        this.selectOneComp.selectIndex = num;
        // num is -1 when the centered object is not one of stationItems. In that case only the
        // selection and the grid are updated.
        bool flag3 = num != -1;
        if (flag3)
        {
            bool flag4 = this.onStationNpcChangeHandler != null;
            if (flag4)
            {
                this.onStationNpcChangeHandler(this.mNpcList[num]);
            }
            this.SetScrollBtEnable(num);
            this.FreshNpcInfo(this.mNpcList[num]);
            this.FreshSelectionItems(this.mNpcList[num]);
            List<GameSmallHeadItemVO> dropInfos;
            // The callback returns the main reward list and writes the drop list to dropInfos.
            // FreshRewardItems shows the drop list in the first reward area.
            List<GameSmallHeadItemVO> infos = this.onGetRewardInfoVOList(this.mNpcList[num], out dropInfos);
            this.FreshRewardItems(infos, dropInfos);
        }
        this.grid.Reposition();
    }

    /// <summary>
    /// Example: with 5 items, index 4 enables left and disables right, and index 0 disables left.
    /// Any index other than 0 or Count - 1 enables both.
    /// </summary>
    private void SetScrollBtEnable(int index)
    {
        this.leftScrollBt.isEnabled = (index != 0);
        this.rightScrollBt.isEnabled = (index != this.stationItems.Count - 1);
    }

    /// <summary>
    /// Keeps the unlocked NPCs in their original order and appends the first locked one at the end.
    /// Example: [A open, B open, C locked, D locked] gives [A, B, C], and [A locked, B open] gives
    /// [B, A].
    /// </summary>
    private List<PveNpc> GetShowData(PveSection pveSection)
    {
        List<PveNpc> list = pveSection.mNpcs.FindAll((PveNpc P) => !P.mLocked);
        PveNpc pveNpc = null;
        int count = pveSection.mNpcs.Count;
        for (int i = 0; i < count; i++)
        {
            PveNpc pveNpc2 = pveSection.mNpcs[i];
            bool mLocked = pveNpc2.mLocked;
            if (mLocked)
            {
                pveNpc = pveNpc2;
                break;
            }
        }
        bool flag = pveNpc != null;
        if (flag)
        {
            list.Add(pveNpc);
        }
        return list;
    }

    private void CreatRewardBox(List<PveSectionReward> rewards, int getStarNum, int getMaxStarNum)
    {
        int count = rewards.Count;
        this.rewardBoxPrefabPool.SetSpawnCount<RewardBoxItem>(count, ref this.rewardBoxItems);
        for (int i = 0; i < count; i++)
        {
            RewardBoxItem rewardBoxItem = this.rewardBoxItems[i];
            rewardBoxItem.SetData(rewards[i], getStarNum, i);
            rewardBoxItem.OnBoxRewardItemClickHandler = this.OnBoxRewardItemClickHandler;
        }
        // Exactly two boxes get a wider 256 cell. Any other count uses 170.
        this.boxContainer.cellWidth = ((count != 2) ? 170 : 256);
        this.boxContainer.repositionNow = true;
        // The bar shows collected stars as a fraction of the maximum. Example: 6 of 9 stars gives
        // about 0.667.
        this.rewardBoxProBar.value = (float)getStarNum * 1f / ((float)getMaxStarNum * 1f);
    }

    /// <summary>
    /// Refreshes the panels for the NPC already selected, together with the section's reward boxes.
    /// It does not move the scroll.
    /// </summary>
    public void FreshUI(PveSection pveSection)
    {
        this.FreshSelectionItems(this.mNpcList[this.mSelectIndex]);
        List<GameSmallHeadItemVO> dropInfos;
        List<GameSmallHeadItemVO> infos = this.onGetRewardInfoVOList(this.mNpcList[this.mSelectIndex], out dropInfos);
        this.FreshRewardItems(infos, dropInfos);
        this.CreatRewardBox(pveSection.mRewards, pveSection.GetSectionSatrCount(), pveSection.GetSectionMaxStarCount());
    }

    public void FreshNpcInfo(PveNpc npc)
    {
        this.nameLabel.text = npc.mName;
        LogWrapper.LogInfo(string.Concat(new object[]
        {
            "Max:",
            npc.mLevels.Count,
            " Star:",
            npc.GetNpcSatrCount()
        }));
        this.starValueItem.SetData(npc.mLevels.Count, npc.GetNpcSatrCount());
        this.costEnergyResItem.SetData(npc.mCostEnergy, -1);
        // NGUI color tags show the count in green when mMultiCount is non-zero and in red when it
        // is 0. Example: "[00ff00]3[-]/5" appears as a green 3 followed by /5.
        this.numLabel.text = ((npc.mMultiCount != 0) ? "[00ff00]" : "[ff0000]") + npc.mMultiCount + "[-]/" + npc.GetMaxMutliCount();
    }

    public void FreshSelectionItems(PveNpc npc)
    {
        bool flag = this.selectionItems == null;
        if (flag)
        {
            // The selection items are collected from child objects only once and then reused.
            this.selectionItems = base.GetComponentsInChildren<PVESelectionItem>();
        }
        int count = npc.mLevels.Count;
        int num = this.selectionItems.Length;
        for (int i = 0; i < num; i++)
        {
            // Slots beyond the NPC's level count are cleared. Example: with 3 slots and 2 levels,
            // slot 2 gets SetData(null, 0, 0).
            bool flag2 = i < count;
            if (flag2)
            {
                this.selectionItems[i].OnSelectionClickHandler = this.OnSelectionItemClickHandler;
                this.selectionItems[i].SetData(npc.mLevels[i], npc.mMultiCount, this.onGetLastFightTimeHandler());
            }
            else
            {
                this.selectionItems[i].SetData(null, 0, 0);
            }
        }
        LogWrapper.LogInfo("fresh mSelectSelectionItemIndex" + this.mSelectSelectionItemIndex);
        this.selectSelectionOneComp.selectIndex = this.mSelectSelectionItemIndex;
    }

    private void FreshRewardItems(List<GameSmallHeadItemVO> infos, List<GameSmallHeadItemVO> dropInfos)
    {
        this.ShowRewardItems(this.reward1Pool, this.reward1Container, this.emptyReward1TipGo, dropInfos, this.dropItems);
        this.ShowRewardItems(this.reward2Pool, this.reward2Container, this.emptyReward2TipGo, infos, this.shItems);
    }

    private void ShowRewardItems(UIPrefabPool rewardPool, UIGridPlusComp grid, GameObject tipGo, List<GameSmallHeadItemVO> infos, List<GameSmallHeadItem> items)
    {
        // Shows at most 4 rewards. The empty tip is visible only when there are none.
        int num = Mathf.Min(4, infos.Count);
        NGUITools.SetActive(tipGo, num <= 0);
        rewardPool.SetSpawnCount<GameSmallHeadItem>(num, ref items);
        for (int i = 0; i < num; i++)
        {
            GameSmallHeadItem item = items[i];
            item.SetData(infos[i], this.onSmallHeadItemClickHandler, false);
        }
        grid.repositionNow = true;
    }

    public void Reset()
    {
        this.selectOneComp.Reset();
    }

    public delegate void OnClickNpcHandler(PveNpc npc);

    public delegate List<GameSmallHeadItemVO> OnGetRewardInfoVOList(PveNpc npc, out List<GameSmallHeadItemVO> dropInfos);

    public delegate void OnStationNpcChangeHandler(PveNpc pveNpc);

    public delegate int OnGetLastFightTimeHandler();

    public delegate void OnDoAnimationHandler(bool doAni);
}
