/*
 * Shows what each cultivation level can drop. The caller sets CultivationList, then opening masks
 * the screen, selects tab 0 and builds that tab's drop list. Each tab selection rebuilds the list
 * from the matching template, sorts it and hands it with a click handler to the window. Clicking a
 * drop opens fight spirit details.
 */
using UnityEngine;

public class SpiritualityGainPreviewController : GameUIController {
    /// <summary>
    /// Read from its end by tab index, so it must hold at least as many templates as tabs can be
    /// selected.
    /// </summary>
    System.Collections.Generic.List<CultivationTemplate> mCultivationList;
    public System.Collections.Generic.List<CultivationTemplate> CultivationList
    {
        set { mCultivationList = value; }
    }
    protected override void OnCloseView()
    {
        CoverMask(false);
        SpiritualityGainPreviewWindow wnd = GameView<SpiritualityGainPreviewWindow>();
        wnd.menuComp.onSeletItemTriggerHandler -= OnSelectMenuItemHandler;
        EventDelegate.Remove(wnd.closeBtn.onClick, OnCloseView);
        wnd.Dispose(OnClickItemHeadandler);
    }
    protected override void OnOpenView()
    {
        // The mask is raised here and cleared in OnCloseView.
        CoverMask(true);
        SpiritualityGainPreviewWindow wnd = GameView<SpiritualityGainPreviewWindow>();
        wnd.menuComp.onSeletItemTriggerHandler = OnSelectMenuItemHandler;
        wnd.menuComp.selectIndex = 0;
        EventDelegate.Add(wnd.closeBtn.onClick, CloseThis);

        SetUiData(0);
    }
    /// <summary>
    /// Tabs count from the end of the list: with five templates, tab 0 reads index 4 and tab 4
    /// reads index 0. Each drop id is resolved to a FightSpiritTemplate through the fight spirit
    /// module.
    /// </summary>
    void SetUiData(int index)
    {
        IFightSpirit module = GetGameModule<IFightSpirit>();
        System.Collections.Generic.List<FightSpiritTemplate> arr = new System.Collections.Generic.List<FightSpiritTemplate>();
        CultivationTemplate cultivationTemp = mCultivationList[mCultivationList.Count - 1 - index];
        for (int i = 0; i < cultivationTemp.mDrops.Count; i++)
        {
            arr.Add(module.GetFightSpiritTemplate(cultivationTemp.mDrops[i]));
        }
        // Sorts by quality from high to low, then by template id from high to low. For example,
        // (quality 3, id 10), (5, 20), (5, 30) become (5, 30), (5, 20), (3, 10).
        arr.Sort(delegate(FightSpiritTemplate x, FightSpiritTemplate y)
        {
            int result = y.mQua.CompareTo(x.mQua);
            if (result == 0)
            {
                return y.mTemplateId.CompareTo(x.mTemplateId);
            }
            else
                return result;
        });
        SpiritualityGainPreviewWindow wnd = GameView<SpiritualityGainPreviewWindow>();
        wnd.SetData(index, cultivationTemp, arr, OnClickItemandler);
    }
    /// <summary>
    /// Keeps the highlighted tab in step with the drop list shown.
    /// </summary>
    void OnSelectMenuItemHandler(int curItemIndex)
    {
        GameView<SpiritualityGainPreviewWindow>().menuComp.selectIndex = curItemIndex;
        SetUiData(curItemIndex);
    }

    /// <summary>
    /// Opens the fight spirit info view for a template, not for an owned spirit.
    /// </summary>
    void OnClickItemandler(FightSpiritTemplate fightSpirite)
    {
        FightSpiritInfoController ctrl = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
        ctrl.curFightSpiritTemplate = fightSpirite;
        ctrl.SetViewActive(true);
    }
    void OnClickItemHeadandler(FightSpiritTemplate fightSpirite)
    {
        FightSpiritInfoController ctrl = GetController<FightSpiritInfoController>(GameViewTag.fightSpiritInfo);
        ctrl.curFightSpiritTemplate = fightSpirite;
        ctrl.SetViewActive(true);
    }
    void CloseThis()
    {
        SetViewActive(false);
    }
}
