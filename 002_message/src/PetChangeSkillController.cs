/*
 * Drives the pet skill-change window. On open, it wires the two buttons and the pet module's two
 * result callbacks, then pushes the selected pet, its backup skills and the owned stone total into
 * the view. Rolling sends a change request that uses a stack of the change-skill item, and
 * replacing sends a replace request for one skill slot. Server results come back through the
 * callbacks and refresh the view. Close removes the same wiring. mSelectPet must be set before the
 * view opens.
 */
using Spark;
using System.Collections.Generic;

public class PetChangeSkillController : GameUIController
{
    private ControllerVoidDelegate mOnCloseHandler;
    public Pet mSelectPet;
    /// <summary>
    /// The number of items one roll needs. It is shown in the cost text and compared with the first
    /// stack's count.
    /// </summary>
    private static int NeedItemCount = 1;

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        PetChangeSkillWindow view = GameView<PetChangeSkillWindow>();
        EventDelegate.Remove(view.closeBtn.onClick, CloseThisView);
        EventDelegate.Remove(view.changeSkillBtn.onClick, OnChangeSkillHandler);

        IPet moudle = GetGameModule<IPet>();
        moudle.mPetChangeSkillCb -= OnPetChangeSkillHandler;
        moudle.mPetReplaceSkillCb -= OnPetReplaceSkillHandler;

        // The same method groups are passed so the view can subtract them from its candidate rows.
        view.Dispose(OnReplacePetMSkillHandler, OnReplacePetPSkillHandler);
    }
    protected override void OnOpenView()
    {
        CoverMask(true, null);
        PetChangeSkillWindow view = GameView<PetChangeSkillWindow>();
        EventDelegate.Set(view.closeBtn.onClick,CloseThisView);
        EventDelegate.Set(view.changeSkillBtn.onClick,OnChangeSkillHandler);

        IPet moudle = GetGameModule<IPet>();
        // Plain assignment replaces any callback the module already holds, so this controller
        // receives the results while the window is open.
        moudle.mPetChangeSkillCb = OnPetChangeSkillHandler;
        moudle.mPetReplaceSkillCb = OnPetReplaceSkillHandler;

        RefreshData();
    }
    private void RefreshData()
    {
        PetChangeSkillWindow view = GameView<PetChangeSkillWindow>();
        var generalsMoudle = GetGameModule<IGenerals>();
        var petModule = GetGameModule<IPet>();
        SkillInfo newskillInfo = generalsMoudle.GetSkillInfo(mSelectPet.mManualBackupSkillId);
        // The backup skill ids name the candidate skills. The view hides a candidate row whose
        // SkillInfo is null.
        SkillInfo newPskillInfo = generalsMoudle.GetSkillInfo(mSelectPet.mPassiveBackupSkillId);
        view.SetData(mSelectPet, NeedItemCount, OnGetWashStoneHandler(), newskillInfo, newPskillInfo, OnReplacePetMSkillHandler, OnReplacePetPSkillHandler);
    }
    private int OnGetWashStoneHandler()
    {
        List<Item> lstitem = GetGameModule<IItem>().GetItemListByType(ItemType.IT_PetChangeSkillItem);
        int totalCount = 0;
        // Sums the counts over every stack of the item type. For example, stacks of 2 and 3 give
        // 5, and an empty list gives 0.
        for (int i = 0; i < lstitem.Count; i++)
        {
            totalCount += lstitem[i].mCount;
        }
        return totalCount;
    }
    private void OnReplacePetMSkillHandler(int type)
    {
        // Sends 1 for the manual candidate row. OnReplacePetPSkillHandler sends 0 for the passive
        // row.
        GetGameModule<IPet>().SendPetReplaceSkill(mSelectPet.mId, 1);
    }
    private void OnReplacePetPSkillHandler(int type)
    {
        GetGameModule<IPet>().SendPetReplaceSkill(mSelectPet.mId, 0);
    }
    private void OnChangeSkillHandler()
    {
        List<Item> lstitem = GetGameModule<IItem>().GetItemListByType(ItemType.IT_PetChangeSkillItem);
        if (lstitem.Count == 0)
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackPetChangeSkillItem);
            return;
        }

        // Only the first stack's count is compared and only its item id is sent, while the
        // displayed total covers all stacks.
        if (lstitem[0].mCount >= NeedItemCount)
        {
            GetGameModule<IPet>().SendPetChangeSkill(mSelectPet.mId, lstitem[0].mId);
        }
        else
        {
            ShowMessageTip(LanguageMgr.languageData.text_lackPetChangeSkillItem);
        }
    }
    private void OnPetChangeSkillHandler(int retCode)
    {
        if (retCode == 0)
        {
            RefreshData();
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }
    private void OnPetReplaceSkillHandler(int retCode,SkillType skillType ,int skillId)
    {
        if (retCode == 0)
        {
            // The nest controller refreshes first, then this window, then the blink. The blink
            // comes last because RefreshData calls SetData on the skill items, which resets their
            // blink labels.
            GetController<PetNestController>(GameViewTag.petNest).FreshData();
            RefreshData();
            StartBlickSkillName(skillType);
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }
    private void StartBlickSkillName(SkillType skillType)
    {
        PetChangeSkillWindow view = GameView<PetChangeSkillWindow>();
        view.StartBlickSkillName(skillType);
    }
    private void CloseThisView()
    {
        SetViewActive(false);
        if (mOnCloseHandler != null)
        {
            mOnCloseHandler();
            mOnCloseHandler = null;
        }
    }
}
