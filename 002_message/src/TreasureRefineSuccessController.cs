using System.Collections.Generic;

/// <summary>
/// Shows the treasure after a successful refine (in the treasure info view) and returns to the
/// treasure operate screen on close.
/// </summary>
public class TreasureRefineSuccessController : GameUIController
{
    public Treasure treasure;

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        TreasureInfoWindow win = GameView<TreasureInfoWindow>();
        win.SetData(treasure, OnGetFetterInfoHandler, OnGetRefineShowAttr, false);
        EventDelegate.Set(win.closeBtn.onClick, CloseThis);
    }

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        EventDelegate.Remove(GameView<TreasureInfoWindow>().closeBtn.onClick, CloseThis);
    }

    private void CloseThis()
    {
        SetViewActive(false);
        GetController<TreasureOperateController>(GameViewTag.treasureOperate).SetViewActive(true);
    }

    private List<FatterShowInfo> OnGetFetterInfoHandler()
    {
        return GetGameModule<ITreasure>().GetTypeFetterInfo(treasure);
    }

    private List<EquipShowAttrValue> OnGetRefineShowAttr(Treasure card)
    {
        return GetGameModule<ITreasure>().GetRefineShowAttr(card);
    }
}
