/*
 * Opens the treasure-compound result window for the treasure and amount set before opening, under
 * a cover mask whose tap hides the view. The window gets two callbacks that fetch fetter and
 * refine data through the ITreasure module, so the window itself never touches game modules.
 * Closing lifts the mask and disposes the window before the base close runs.
 */
using System.Collections.Generic;
using UnityEngine;
public class CompoundTreasureController : GameUIController
{
    public UIVoidDelegate onCloseHandler;
    public Treasure treasure;
    public int compoundAmount = 1;

    private CompoundTreasureWindow pUI;

    protected override void OnOpenView()
    {
        base.OnOpenView();
        CoverMask(true, () =>{ SetViewActive(false);});

        pUI = this.GameView<CompoundTreasureWindow>();

        pUI.SetData(treasure, compoundAmount, OnGetFetterInfoHandler, OnGetRefineShowAttr);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);
        pUI.Dispose();
        base.OnCloseView();
    }

    /// <summary>
    /// Hides the view, then notifies whoever set onCloseHandler; a null handler is skipped.
    /// </summary>
    void CloseThis(GameObject go)
    {
        SetViewActive(false);
        
        if (onCloseHandler != null)
            onCloseHandler();
    }

    public List<FatterShowInfo> OnGetFetterInfoHandler()
    {
        ITreasure treasureModule = GetGameModule<ITreasure>();
        return treasureModule.GetTypeFetterInfo(treasure);
    }

    public List<EquipShowAttrValue> OnGetRefineShowAttr(Treasure card)
    {
        ITreasure treaModule = GetGameModule<ITreasure>();
        List<EquipShowAttrValue> result = treaModule.GetRefineShowAttr(card);
        return result;
    }
}
