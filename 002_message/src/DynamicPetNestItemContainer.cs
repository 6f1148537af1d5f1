/*
 * Dynamic scroll container for pet nest pages. It holds one handler for each nest action. Each
 * time an item is given a page index, it copies every handler onto that PetNestItem, so a reused
 * item always carries the container's current callbacks. PlayNestRoomEffect sends a nest to the
 * first two dynamic items so each can play its room effect.
 */
using UnityEngine;

public class DynamicPetNestItemContainer : UIDynamicScorllComp
{
    public UIGestureDirection.ShowDirection onShowDirectionHandler;

    public PetNestItem.OnGetPetEquipSwitch onGetPetEquipSwitch;

    public PetNestItem.GetPetCanAdvanced getPetCanAdvanced;

    public PetNestItem.GetPetMaxAdvancedLevel getPetMaxAdvancedLevel;

    public PetNestItem.OnClickNestUpdateBtn onClickNestUpdateBtnHandler;

    public PetNestItem.OnClickChangePetBtn onClickChangePetBtnHandler;

    public PetNestItem.OnClickStopTrainBtn onClickStopTrainBtnHandler;

    public PetNestItem.OnClickChestBtn onClickChestBtnHandler;

    public PetNestItem.OnClickEvolveMapBtn onClickEvolveMapBtnHander;

    public PetNestItem.OnClickPetGiftBtn onClickPetGiftBtnHandler;

    public PetNestItem.OnClickSetFightBtn onClickSetFightBtnHandler;

    public PetNestItem.OnClickEvolveBtn onClickEvolveBtnHandler;

    public PetNestItem.OnClickOpenLockBtn onClickOpenLockBtnHandler;

    public PetNestItem.OnClickAddPetBtn onClickAddPetBtnHandler;

    public PetNestItem.OnClickSkillItem onClickSkillItemHandler;

    public PetNestItem.OnClickChangePetSkillBtnHandler onClickChangePetSkillBtnHandler;

    /// <summary>
    /// Items must be PetNestItem. Any other type makes the cast yield null, and the first
    /// assignment below then throws.
    /// </summary>
    public override void SetDynamicScrollItemIndex(UIDynamicScrollItem item, int pageIndex, bool force = false)
    {
        PetNestItem petNestItem = item as PetNestItem;
        // The handlers are assigned before the base call, so they are already set on the item when
        // the base class processes the page index and force flag.
        petNestItem.onGetPetEquipSwitch = this.onGetPetEquipSwitch;
        petNestItem.getPetCanAdvanced = this.getPetCanAdvanced;
        petNestItem.getPetMaxAdvancedLevel = this.getPetMaxAdvancedLevel;
        petNestItem.onClickNestUpdateBtnHandler = this.onClickNestUpdateBtnHandler;
        petNestItem.onClickChangePetBtnHandler = this.onClickChangePetBtnHandler;
        petNestItem.onClickStopTrainBtnHandler = this.onClickStopTrainBtnHandler;
        petNestItem.onClickChestBtnHandler = this.onClickChestBtnHandler;
        petNestItem.onClickEvolveMapBtnHander = this.onClickEvolveMapBtnHander;
        petNestItem.onClickPetGiftBtnHandler = this.onClickPetGiftBtnHandler;
        petNestItem.onClickSetFightBtnHandler = this.onClickSetFightBtnHandler;
        petNestItem.onClickEvolveBtnHandler = this.onClickEvolveBtnHandler;
        petNestItem.onClickOpenLockBtnHandler = this.onClickOpenLockBtnHandler;
        petNestItem.onClickAddPetBtnHandler = this.onClickAddPetBtnHandler;
        petNestItem.onClickSkillItemHandler = this.onClickSkillItemHandler;
        petNestItem.onClickChangePetSkillBtnHandler = this.onClickChangePetSkillBtnHandler;
        // pageIndex and force are passed through unchanged. This override only adds the handler
        // wiring.
        base.SetDynamicScrollItemIndex(item, pageIndex, force);
    }

    public void ResetItemHandler()
    {
        for (int i = 0; i < 2; i++)
        {
            PetNestItem petNestItem = this.dynamicItems[i] as PetNestItem;
        }
    }

    /// <summary>
    /// Forwards the same PetNest to both items so they can play their room effect together.
    /// </summary>
    public void PlayNestRoomEffect(PetNest petNest)
    {
        // The fixed bound of two requires dynamicItems to hold at least two entries, and both must
        // be PetNestItem, or the call on the cast result throws.
        for (int i = 0; i < 2; i++)
        {
            PetNestItem petNestItem = this.dynamicItems[i] as PetNestItem;
            petNestItem.PlayNestRoomEffect(petNest);
        }
    }
}
