using System.Collections.Generic;

/// <summary>
/// The evolution of one pet: the advance button sends the pet with the item costs of its advance
/// row, and the result screen shows the pet the server made of it; the close is handed on to the
/// opener.
/// </summary>
public class PetAdvenceController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    public Pet mainPet;

    protected override void OnOpenView()
    {
        ShowMenu(true, OnClickClose);
        GetGameModule<IPet>().mOnPetAdvancedCB = OnPetAdvancedHandler;
        PetAdvenceWindow view = GameView<PetAdvenceWindow>();
        EventDelegate.Add(view.advenceBtn.onClick, OnClickAdvence);
        view.SetData(mainPet);
    }

    protected override void OnCloseView()
    {
        GetGameModule<IPet>().mOnPetAdvancedCB -= OnPetAdvancedHandler;
        EventDelegate.Remove(GameView<PetAdvenceWindow>().advenceBtn.onClick, OnClickAdvence);
    }

    private void OnClickAdvence()
    {
        IPet module = GetGameModule<IPet>();
        List<PetAdvancedCostItem> costs = new List<PetAdvancedCostItem>();
        foreach (PetAdvancedCostItemInfo info in module.GetPetAvancedCond(mainPet).mCostItems)
        {
            PetAdvancedCostItem cost = new PetAdvancedCostItem();
            cost.mCostType = PetAdvancedCostSendType.PACST_Item;
            cost.mId = GetGameModule<IItem>().GetItemByTemplateId(info.mItemTemplateId).mId;
            cost.mCount = info.mCostCount;
            costs.Add(cost);
        }
        module.SendPetAdvancedRequest(mainPet.mId, costs);
    }

    private void OnPetAdvancedHandler(int retCode, Pet pet)
    {
        if (retCode != 0)
        {
            ProcessErrorCode(retCode);
            return;
        }
        mainPet = pet;
        PetAdvenceResultController resultController = GetController<PetAdvenceResultController>(GameViewTag.petAdvenceResult);
        resultController.petId = pet.mId;
        resultController.SetViewActive(true);
        SetViewActive(false);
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
