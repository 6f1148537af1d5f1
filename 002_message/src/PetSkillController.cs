/*
 * Opens and closes the pet skill window for either a live Pet or a PetTemplate set beforehand
 * through CurPet or CurPetTemplate. OnOpenView covers the screen and fills the view, while closing
 * clears both inputs, hides the view and fires onCloseHandler once.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSkillController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;

    private PetTemplate mPetTemplate;

    public int curPetLevel = 0;

    public PetTemplate CurPetTemplate
    {
        set
        {
            this.mPetTemplate = value;
        }
    }

    private Pet mPet;

    public Pet CurPet
    {
        set { mPet = value; }
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();

        // The mask callback runs CloseThisView, which hides the view and notifies onCloseHandler.
        CoverMask(false, () => { CloseThisView(); });

        var view = this.GameView<PetSkillWindow>();
        view.Dispose();
    }

    private int GetPetMaxAdvancedLevel(Pet pet)
    {
        var mPetMdl = this.GetGameModule<IPet>();
        return mPetMdl.GetPetMaxAdvancedLevel(pet);
    }

    protected override void OnOpenView()
    {
        CoverMask(true, () => { CloseThisView(); });

        var view = this.GameView<PetSkillWindow>();
        view.getPetMaxAdvancedLevel = GetPetMaxAdvancedLevel;
        // A set Pet takes precedence; a template alone builds the manual then passive skill list
        // in that order, matching rows 0 and 1 in the window.
        if (mPet != null)
        {
            view.SetData(mPet);
        }
        else if (mPetTemplate != null)
        {
            List<SkillInfo> mSkillList = new List<SkillInfo>();
            mSkillList.Add(this.GetGameModule<IGenerals>().GetSkillInfo(mPetTemplate.mManualSkillId));
            mSkillList.Add(this.GetGameModule<IGenerals>().GetSkillInfo(mPetTemplate.mPassiveSkillId));
            view.SetData(mPetTemplate, mSkillList, curPetLevel);
        }
        else
            LogWrapper.LogError("PetSkillController don't have the necessary parameters!");
    }

    private void CloseThisView()
    {
        // Clearing both inputs means the next open needs CurPet or CurPetTemplate set again.
        mPet = null;
        mPetTemplate = null;
        SetViewActive(false);
        if (onCloseHandler != null)
        {
            onCloseHandler();
            // Nulled after the call so it fires only once per registration.
            onCloseHandler = null;
        }
    }

    public override void IndirectCloseView()
    {
        CloseThisView();
    }
}
