using System.Collections;

/// <summary>
/// Strengthens and refines one treasure (a book or a horse); its view has no class of its own, so
/// it keeps the treasure, its slot and the menu page it opens on.
/// </summary>
public class TreasureOperateController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public EquipReforceController.OnUnLoadOrReplaceHandler onUnLoadOrReplaceHandler;
    public int menuSelectIndex;

    private BaseEquip mEquip;
    private ArrayList mCardList;
    private GeneralsEquipPosType mPosType;

    public void SetShowCard(BaseEquip equip, ArrayList cardList, GeneralsEquipPosType posType)
    {
        mEquip = equip;
        mCardList = cardList;
        mPosType = posType;
    }

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
    }

    private void OnClickClose()
    {
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
        }
    }
}
