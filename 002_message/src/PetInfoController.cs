/*
 * Opens the pet info window for either an owned pet or a pet template, chosen by the state given
 * to SetId, which must run before the view opens. Closing through the button or the mask clears
 * the cached pet data, hides the view and fires onCloseHandler once.
 */
using Spark;

public class PetInfoController : GameUIController
{
    public ControllerVoidDelegate onCloseHandler;
    private PetInfoState mState;
    private int mId;
    private Pet mPet;
    private PetTemplate mPetTemplate;

    public void SetId(int id, PetInfoState state)
    {
        mId = id;
        mState = state;
    }

    protected override void OnCloseView()
    {
        base.OnCloseView();
        CoverMask(false, CloseThisView);
        PetInfoWindow view = GameView<PetInfoWindow>();
        EventDelegate.Set(view.mForceCloseBtn.onClick, CloseThisView);
        view.Dispose();
    }

    protected override void OnOpenView()
    {
        // The mask click and the close button both route to CloseThisView.
        CoverMask(true, CloseThisView);
        PetInfoWindow view = GameView<PetInfoWindow>();
        EventDelegate.Set(view.mForceCloseBtn.onClick, CloseThisView);
        // Any state other than NormalInfo_State opens a template preview with skills looked up from the
        // template.
        if (mState == PetInfoState.NormalInfo_State)
        {
            mPet = GetGameModule<IPet>().GetPetById(mId);
            view.SetData(mPet);
        }
        else
        {
            mPetTemplate = GetGameModule<IPet>().GetPetTemplate(mId);
            var generalsModule = GetGameModule<IGenerals>();
            view.SetData(mPetTemplate, generalsModule.GetAppearanceData(mPetTemplate.mAvatar),
                generalsModule.GetSkillInfo(mPetTemplate.mManualSkillId), generalsModule.GetSkillInfo(mPetTemplate.mPassiveSkillId));
        }
    }

    private void CloseThisView()
    {
        mPet = null;
        mPetTemplate = null;
        SetViewActive(false);
        // The handler is cleared after it runs, so a caller must assign it again for each opening.
        if (onCloseHandler != null)
        {
            onCloseHandler();
            onCloseHandler = null;
        }
    }
}
