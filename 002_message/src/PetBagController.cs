/*
 * Runs a pet bag screen that opens in one of three modes (browse, nest training or equipping a pet
 * on a general) and a small screen that manages the pet a general carries. The caller picks the
 * mode through a property setter before activation. OnOpenView then builds a sorted, filtered pet
 * list and hands it to the window, which reports the user's choice back through a selection
 * callback. The main button sends a server request or opens another screen, depending on the mode,
 * and module callbacks carrying a return code (0 = success) finish each flow. PetComparer defines
 * the list order, and PetBagItem and PetCardHeadItem render single pets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spark;
using Logic;

public class PetBagController : GameUIController
{
    /// <summary>
    /// Raised at most once, after a successful equip, with the attribute changes of the newly
    /// equipped pet; the field is cleared right after the call.
    /// </summary>
    public delegate void OnEquipPetHandler(List<AttrShowAddValue> values);
    public PetBagController.OnEquipPetHandler onEquipPetHandler;
    /// <summary>
    /// Read by OnOpenView and OnClickMainOpBtn to pick the behaviour. Only the two setters below
    /// change it to training or equip, and OnCloseView resets it to normal, so a mode lasts for a
    /// single opening of the view.
    /// </summary>
    private PetBagController.PetBagModel mCurPetBagModel;
    private GeneralsCard mSelectGeneralsCard;
    private PetNest mSelectPetNest;
    /// <summary>
    /// The list shown in the window; the sale check and the default selection read it.
    /// </summary>
    private List<Pet> petList;
    public ControllerVoidDelegate onCloseHandler;
    /// <summary>
    /// Starts as the first pet of the sorted list. After that, the window's selection callback
    /// updates it, and the main button and the equip result use it.
    /// </summary>
    private Pet mSelectPet;
    /// <summary>
    /// Shown as a message tip after a successful training status change, but only when non-empty;
    /// callers set it before the request completes.
    /// </summary>
    public string resultDesc;

    /// <summary>
    /// Write-only: storing a nest also switches the next opening into training mode, so it must be
    /// set before SetViewActive(true).
    /// </summary>
    public PetNest SelectPetNest
    {
        set
        {
            this.mSelectPetNest = value;
            this.mCurPetBagModel = PetBagController.PetBagModel.training;
        }
    }

    /// <summary>
    /// Write-only: storing the general switches the next opening into equip mode, so that general's
    /// current pet can be filtered out of the list.
    /// </summary>
    public GeneralsCard SelectProtectGCard
    {
        set
        {
            this.mSelectGeneralsCard = value;
            this.mCurPetBagModel = PetBagController.PetBagModel.equip;
        }
    }

    /// <summary>
    /// Reverses the subscriptions made in OnOpenView and then resets the mode, so a later plain
    /// opening shows the normal bag. It also clears the "new" mark on every pet that was listed.
    /// </summary>
    protected override void OnCloseView()
    {
        base.OnCloseView();
        IUser gameModule = GetGameModule<IUser>();
        gameModule.mOnBuyPackageCapacityUICb -= new OnBuyPackageCapacityCb(this.OnBuyPackageCapacityUICb);
        IPet gameModule2 = GetGameModule<IPet>();
        gameModule2.mOnChangePetTrainStatusCB -= new OnChangePetTrainStatusCB(this.OnChangePetTrainStatusCB);
        IPet gameModule3 = GetGameModule<IPet>();
        gameModule3.mPetEquipCb -= new OnPetEquipCb(this.OnPetEquipCb);
        PetBagWindow petBagWindow = this.GameView<PetBagWindow>();
        EventDelegate.Remove(petBagWindow.mSaleBtn.onClick, new EventDelegate.Callback(this.OpenSaleWindow));
        EventDelegate.Remove(petBagWindow.mAddBtn.onClick, new EventDelegate.Callback(this.OnAddCapacity));
        EventDelegate.Remove(petBagWindow.mMainOpBtn.onClick, new EventDelegate.Callback(this.OnClickMainOpBtn));
        petBagWindow.onSelectPetCardHandler -= new PetBagWindow.OnSelectGeneralCardHandler(this.OnSelectPetHandler);
        petBagWindow.Dispose();
        this.mCurPetBagModel = PetBagController.PetBagModel.normal;
        CardUtil.ChangeAllPetCardToNotNew(this.petList);
    }

    /// <summary>
    /// The mode must already be set, because the list contents, the default selection and the
    /// window layout all depend on it.
    /// </summary>
    protected override void OnOpenView()
    {
        ShowMenu(true, new UIVoidDelegate(CloseThisView));
        IUser gameModule = GetGameModule<IUser>();
        gameModule.mOnBuyPackageCapacityUICb += new OnBuyPackageCapacityCb(this.OnBuyPackageCapacityUICb);
        IPet gameModule2 = GetGameModule<IPet>();
        gameModule2.mOnChangePetTrainStatusCB = new OnChangePetTrainStatusCB(this.OnChangePetTrainStatusCB);
        IPet gameModule3 = GetGameModule<IPet>();
        gameModule3.mPetEquipCb = new OnPetEquipCb(this.OnPetEquipCb);
        PetBagWindow petBagWindow = this.GameView<PetBagWindow>();
        EventDelegate.Set(petBagWindow.mSaleBtn.onClick, new EventDelegate.Callback(this.OpenSaleWindow));
        EventDelegate.Add(petBagWindow.mAddBtn.onClick, new EventDelegate.Callback(this.OnAddCapacity));
        EventDelegate.Add(petBagWindow.mMainOpBtn.onClick, new EventDelegate.Callback(this.OnClickMainOpBtn));
        petBagWindow.onSelectPetCardHandler = new PetBagWindow.OnSelectGeneralCardHandler(this.OnSelectPetHandler);
        // In training mode with an occupied nest, the nest's own pet is left out, so the user can
        // only pick a different pet to put in.
        if (this.mCurPetBagModel == PetBagController.PetBagModel.training && this.mSelectPetNest.mPet != null)
        {
            this.petList =
                GetGameModule<IPet>().mPetList.FindAll(delegate(Pet p)
                {
                    return p.mId != this.mSelectPetNest.mPet.mId;
                });
        }
        else
        {
            // Here petList refers to the module's own list rather than a filtered copy, so the
            // Sort below reorders the module's list in place.
            this.petList = GetGameModule<IPet>().mPetList;
        }
        // Sorted with PetComparer in descending order: fighting pets come first, then nursing
        // pets, then pets in nests, then by level.
        this.petList.Sort(new PetComparer(true));
        // The default selection is taken after sorting. In equip mode it is taken again after the
        // equip filter below, so it is always a pet from the displayed list.
        this.mSelectPet = ((this.petList.Count <= 0) ? null : this.petList[0]);
        switch (this.mCurPetBagModel)
        {
            case PetBagController.PetBagModel.equip:
                // Leaves out the pet already equipped on the chosen general (matched by mPetId),
                // so the user cannot re-equip the same pet.
                this.petList = this.petList.FindAll(delegate(Pet p)
                {
                    return p.mId != this.mSelectGeneralsCard.mPetId;
                });
                this.mSelectPet = ((this.petList.Count <= 0) ? null : this.petList[0]);
                petBagWindow.SetDataToEquip(this.petList, this.mSelectGeneralsCard, this.mSelectPet,
                    this.GetPetCapacity(), new PetModelInfoItem.OnClickSkillItem(this.OnClickSkillItemHandler),
                    new PetModelInfoItem.OnClickPetMapHandler(this.OnClickPetMapHandler));
                break;
            case PetBagController.PetBagModel.normal:
                petBagWindow.SetDataToNormal(this.petList, this.mSelectPet, this.GetPetCapacity(),
                    new PetModelInfoItem.OnClickSkillItem(this.OnClickSkillItemHandler),
                    new PetModelInfoItem.OnClickPetMapHandler(this.OnClickPetMapHandler),
                    GetGameModule<IPet>().IsPetEquipOpen());
                break;
            case PetBagController.PetBagModel.training:
                petBagWindow.SetDataToTraining(this.petList, this.mSelectPet, this.GetPetCapacity(),
                    new PetModelInfoItem.OnClickSkillItem(this.OnClickSkillItemHandler),
                    new PetModelInfoItem.OnClickPetMapHandler(this.OnClickPetMapHandler));
                break;
        }
    }

    private int GetPetCapacity()
    {
        return GetGameModule<IUser>().mUserInfo.mPetPackageCapacity;
    }

    private void OnSelectPetHandler(Pet c)
    {
        this.mSelectPet = c;
    }

    /// <summary>
    /// Offers the sale screen only when at least one pet qualifies. A pet qualifies when it is not
    /// in a nest, is at level 1 and has advanced level 0; otherwise a tip is shown instead.
    /// </summary>
    private void OpenSaleWindow()
    {
        int count = this.petList.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            Pet pet = this.petList[i];
            // Example: a level 1 pet with advanced level 0 but sitting in a nest does not count,
            // so a bag holding only such pets shows the "nothing to sell" tip.
            if (pet.mNest == null && pet.mLevel == 1 && pet.mAdvancedLevel == 0)
            {
                num++;
            }
        }
        if (num > 0)
        {
            SetViewActive(false);
            SalePetBagController controller = GetController<SalePetBagController>(GameViewTag.salePetBag);
            // This bag is hidden while the sale screen is open, and the sale screen's close
            // callback shows it again.
            controller.onCloseHandler = new ControllerVoidDelegate(delegate
            {
                this.SetViewActive(true);
            });
            controller.SetViewActive(true);
        }
        else
        {
            MessageBox(string.Empty, LanguageMgr.languageData.petAdvence_noSaleTips,
                new ControllerVoidDelegate(base.CloseMessageBox), false, null, string.Empty, string.Empty, null, true,
                UIRichText.Direction.Center, false, string.Empty);
        }
    }

    private void OnClickSkillItemHandler(Pet pet)
    {
        PetSkillController controller = GetController<PetSkillController>(GameViewTag.petSkill);
        controller.CurPet = pet;
        controller.SetViewActive(true);
    }

    private void OnClickPetMapHandler(Pet pet)
    {
        PetAdvenceMapController controller = GetController<PetAdvenceMapController>(GameViewTag.petAdvenceMap);
        controller.mainPet = this.mSelectPet;
        controller.SetViewActive(true);
    }

    /// <summary>
    /// The main button does something different in each mode. It returns early when nothing is
    /// selected, and every branch below dereferences mSelectPet.
    /// </summary>
    private void OnClickMainOpBtn()
    {
        if (this.mSelectPet == null)
        {
            return;
        }
        switch (this.mCurPetBagModel)
        {
            case PetBagController.PetBagModel.equip:
                // Only sends the request; the result arrives in OnPetEquipCb, which closes the
                // view and reports the attribute changes.
                GetGameModule<IPet>().SendPetEquip(this.mSelectPet.mId, this.mSelectGeneralsCard.mId);
                break;
            case PetBagController.PetBagModel.normal:
            {
                // Hides the bag while the wash screen is open and restores it when that screen
                // closes.
                this.SetViewActive(false);
                PetWashAttriController controller = GetController<PetWashAttriController>(GameViewTag.petWashAttri);
                controller.mSelectPet = this.mSelectPet;
                controller.onCloseHandler = delegate { this.SetViewActive(true); };
                controller.SetViewActive(true);
                break;
            }
            case PetBagController.PetBagModel.training:
                // Training has four cases. The target nest can be occupied or empty, and the
                // selected pet can already be in another nest or not; each case except the last
                // asks for confirmation before DoSendChangeTrainStatus.
                if (this.mSelectPetNest.mPet != null)
                {
                    // Both nests hold pets, so this is a swap. The dialog lists each pet's name in
                    // its quality colour with its nest's base experience, followed by
                    // ExpLossingDesc's countdown lines.
                    if (this.mSelectPet.mNest != null)
                    {
                        base.MessageBox(" ",
                            string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(
                                    LanguageMgr.languageData.petAdvence_changePos),
                                new object[]
                                {
                                    ConfirmStrFormatUtil.GetRoleName(this.mSelectPet.mName, false,
                                        NGUIText.EncodeColor(
                                            CardUtil.GetPetCardTextColor(this.mSelectPet.mQua))),
                                    string.Format(
                                        ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData
                                            .petAdvence_addExp),
                                        PetNestController.GetNestLevelBaseExp(this.mSelectPet.mNest.mLevel)),
                                    ConfirmStrFormatUtil.GetRoleName(this.mSelectPetNest.mPet.mName,
                                        false,
                                        NGUIText.EncodeColor(
                                            CardUtil.GetPetCardTextColor(this.mSelectPetNest.mPet.mQua))),
                                    string.Format(
                                        ConfirmStrFormatUtil.GetImportantText(LanguageMgr.languageData
                                            .petAdvence_addExp),
                                        PetNestController.GetNestLevelBaseExp(this.mSelectPetNest.mLevel)),
                                    this.ExpLossingDesc(this.mSelectPetNest, this.mSelectPet.mNest)
                                }),
                            delegate { this.DoSendChangeTrainStatus(); }, true, null, string.Empty,
                            string.Empty, null, true, UIRichText.Direction.Center, false,
                            string.Empty);
                    }
                    else
                    {
                        string str = string.Empty;
                        // Time left in the nest's experience window: its last add time plus 3600,
                        // minus now, in the units of GetNowUnixTicks. Example: last add 1000 and
                        // now 2000 give 2600, which is positive, so SecondsToMMSS formats it into
                        // a warning.
                        int num =
                            this.mSelectPetNest.mLastAddPetExpTime + 3600 - TimeUtil.GetNowUnixTicks();
                        // The exp-loss warning appears only when the current nest pet's level is
                        // below 20 and the window is still open.
                        if (this.mSelectPetNest.mPet.mLevel < 20 && num > 0)
                        {
                            str = str + "\n" +
                                  string.Format(LanguageMgr.languageData.petAdvence_lossExp,
                                      UIUtil.SecondsToMMSS(num));
                        }
                        // Branch order matters: a pet that is fighting and whose egg time has
                        // passed gets both warnings. Otherwise exactly one of fight, egg or the
                        // plain stop-training text is used, and the exp-loss text is appended in
                        // every case.
                        if (this.mSelectPetNest.mPet.mIsFight &&
                            this.mSelectPetNest.mGenerateEggTime <= TimeUtil.GetNowUnixTicks())
                        {
                            this.ChangeTrainingPetConfirm("\n" + LanguageMgr.languageData.petAdvence_petBattle +
                                                          "\n" +
                                                          LanguageMgr.languageData.petAdvence_noGetbox +
                                                          str);
                        }
                        else if (this.mSelectPetNest.mPet.mIsFight)
                        {
                            this.ChangeTrainingPetConfirm("\n" +
                                                          LanguageMgr.languageData.petAdvence_petBattle +
                                                          str);
                        }
                        else if (this.mSelectPetNest.mGenerateEggTime <= TimeUtil.GetNowUnixTicks())
                        {
                            this.ChangeTrainingPetConfirm("\n" +
                                                          LanguageMgr.languageData.petAdvence_noGetbox + str);
                        }
                        else
                        {
                            this.ChangeTrainingPetConfirm("\n" + string.Format(
                                                              LanguageMgr.languageData.petAdvence_stopTrain,
                                                              ConfirmStrFormatUtil.GetImportantText(
                                                                  this.mSelectPetNest.mName)) + str);
                        }
                    }
                }
                else if (this.mSelectPet.mNest != null)
                {
                    // Empty target nest, selected pet taken from another nest: the warnings use
                    // that other nest's exp window. The egg check, however, reads the target
                    // nest's mGenerateEggTime.
                    string str2 = string.Empty;
                    int num2 =
                        this.mSelectPet.mNest.mLastAddPetExpTime + 3600 - TimeUtil.GetNowUnixTicks();
                    if (num2 > 0)
                    {
                        str2 = str2 + "\n" +
                               string.Format(LanguageMgr.languageData.petAdvence_lossExp,
                                   UIUtil.SecondsToMMSS(num2));
                    }
                    if (this.mSelectPetNest.mGenerateEggTime <= TimeUtil.GetNowUnixTicks())
                    {
                        str2 = str2 + "\n" + LanguageMgr.languageData.petAdvence_boxNoEffect;
                    }
                    this.ChangeTrainingPetConfirm(str2);
                }
                else
                {
                    // Empty target nest and a free pet: nothing to warn about, so the request is
                    // sent without a dialog.
                    this.DoSendChangeTrainStatus();
                }
                break;
        }
    }

    /// <summary>
    /// Builds up to two warning lines, one per nest, each added only while that nest's exp window
    /// has time left. Both nests' mPet are dereferenced, so both must be occupied; the swap branch
    /// is the only caller.
    /// </summary>
    private string ExpLossingDesc(PetNest selectPetNest, PetNest curPetNest)
    {
        string text = string.Empty;
        // curPetNest is the nest the selected pet currently sits in. Its remaining time is
        // computed the same way as in OnClickMainOpBtn.
        int num = curPetNest.mLastAddPetExpTime + 3600 - TimeUtil.GetNowUnixTicks();
        if (num > 0)
        {
            text = text + "\n" +
                   string.Format(LanguageMgr.languageData.petAdvence_petlossExp,
                       UIUtil.SecondsToMMSS(num),
                       ConfirmStrFormatUtil.GetRoleName(curPetNest.mPet.mName, false,
                           NGUIText.EncodeColor(CardUtil.GetPetCardTextColor(curPetNest.mPet.mQua))));
        }
        int num2 = selectPetNest.mLastAddPetExpTime + 3600 - TimeUtil.GetNowUnixTicks();
        if (num2 > 0)
        {
            text = text + "\n" +
                   string.Format(LanguageMgr.languageData.petAdvence_petlossExp,
                       UIUtil.SecondsToMMSS(num2),
                       ConfirmStrFormatUtil.GetRoleName(selectPetNest.mPet.mName, false,
                           NGUIText.EncodeColor(CardUtil.GetPetCardTextColor(selectPetNest.mPet.mQua))));
        }
        return text;
    }

    /// <summary>
    /// plusTips is appended to the localized template before formatting, so it becomes part of the
    /// format string. The two arguments are the selected pet's coloured name and the target nest's
    /// name, and confirming sends the request.
    /// </summary>
    private void ChangeTrainingPetConfirm(string plusTips = "")
    {
        base.MessageBox(" ",
            string.Format(
                ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petAdvence_changPosDesc +
                                                      plusTips),
                ConfirmStrFormatUtil.GetRoleName(this.mSelectPet.mName, true,
                    NGUIText.EncodeColor(CardUtil.GetPetCardTextColor(this.mSelectPet.mQua))),
                ConfirmStrFormatUtil.GetImportantText(this.mSelectPetNest.mName)), delegate
                {
                    this.DoSendChangeTrainStatus();
                }, true, null, string.Empty, string.Empty, null, true, UIRichText.Direction.Center, false,
            string.Empty);
    }

    /// <summary>
    /// Closes the dialog first, so the confirm box is gone before the request goes out. It sends
    /// the target nest's template id with the selected pet's id, and OnChangePetTrainStatusCB
    /// receives the result.
    /// </summary>
    private void DoSendChangeTrainStatus()
    {
        base.CloseMessageBox();
        IPet gameModule = GetGameModule<IPet>();
        gameModule.SendChangePetTrainStatusRequest(this.mSelectPetNest.mTemplateId, this.mSelectPet.mId);
    }

    private void OnAddCapacity()
    {
        BagLogicController controller = GetController<BagLogicController>(GameViewTag.bagLogic);
        controller.ExpandPackageCapacity(PackageType.PKG_PET);
    }

    /// <summary>
    /// Only a zero return code refreshes the label; the package type is not checked. The window
    /// reuses its stored pet count with the new capacity.
    /// </summary>
    private void OnBuyPackageCapacityUICb(int retCode, PackageType packageType)
    {
        if (retCode == 0)
        {
            PetBagWindow petBagWindow = this.GameView<PetBagWindow>();
            petBagWindow.SetBagCapacity(this.GetPetCapacity());
        }
    }

    /// <summary>
    /// On success the optional resultDesc tip appears, then this bag hides and the nest screen
    /// opens. Any other code goes to ProcessErrorCode as a tip.
    /// </summary>
    private void OnChangePetTrainStatusCB(int retCode)
    {
        if (retCode == 0)
        {
            if (!string.IsNullOrEmpty(this.resultDesc))
            {
                ShowMessageTip(this.resultDesc);
            }
            SetViewActive(false);
            PetNestController controller = GetController<PetNestController>(GameViewTag.petNest);
            controller.SetViewActive(true);
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// The view closes before onEquipPetHandler fires. A close handler that reopens a card screen
    /// therefore runs before the attribute effect is shown on that screen, as
    /// PetChangeHeroController relies on.
    /// </summary>
    private void OnPetEquipCb(int retCode)
    {
        if (retCode == 0)
        {
            this.CloseThisView();
            if (this.onEquipPetHandler != null)
            {
                this.onEquipPetHandler(this.mSelectPet.GetAttrChangeValues(1));
                // Cleared after one use, so a later equip through this controller does not reuse a
                // stale callback.
                this.onEquipPetHandler = null;
            }
        }
        else
        {
            ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Hides the view and runs the one-shot onCloseHandler when one was supplied; otherwise it
    /// falls back to the lobby main screen.
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);
        if (this.onCloseHandler != null)
        {
            this.onCloseHandler();
            this.onCloseHandler = null;
        }
        else
        {
            LobbyMainController controller = GetController<LobbyMainController>(GameViewTag.lobbyMain);
            controller.SetViewActive(true);
        }
    }

    /// <summary>
    /// normal is the default enum value, so a controller whose setters were never used opens as a
    /// plain bag.
    /// </summary>
    private enum PetBagModel
    {
        normal,
        training,
        equip
    }

}

/// <summary>
/// Orders pets by a fixed list of keys, each decided only when the earlier ones tie. mOrder true
/// puts "greater" pets first; false reverses every key.
/// </summary>
internal class PetComparer : IComparer<Pet>
{
    private bool mOrder;

    public PetComparer(bool order = true)
    {
        this.mOrder = order;
    }

    /// <summary>
    /// Key order is fight flag, then nurse flag, then having a nest, then nest template id (only
    /// when both have nests), then level, quality and id. With mOrder true, a fighting pet sorts
    /// before a non-fighting one whatever its level.
    /// </summary>
    public int Compare(Pet x, Pet y)
    {
        if (x.mIsFight && !y.mIsFight)
        {
            return this.mOrder ? -1 : 1;
        }
        if (y.mIsFight && !x.mIsFight)
        {
            return this.mOrder ? 1 : -1;
        }
        if (x.mIsNurse && !y.mIsNurse)
        {
            return this.mOrder ? -1 : 1;
        }
        if (y.mIsNurse && !x.mIsNurse)
        {
            return this.mOrder ? 1 : -1;
        }
        if (x.mNest != null && y.mNest == null)
        {
            return this.mOrder ? -1 : 1;
        }
        if (y.mNest != null && x.mNest == null)
        {
            return this.mOrder ? 1 : -1;
        }
        // When both pets are in nests with different template ids, the id decides; with mOrder
        // true the higher id comes first. Equal ids fall through to level and quality.
        if (x.mNest != null && y.mNest != null)
        {
            return (x.mNest.mTemplateId != y.mNest.mTemplateId)
                ? (this.mOrder ? -x.mNest.mTemplateId.CompareTo(y.mNest.mTemplateId) : x.mNest.mTemplateId.CompareTo(y.mNest.mTemplateId))
                : this.CompareLevelAndQua(x, y);
        }
        return this.CompareLevelAndQua(x, y);
    }

    /// <summary>
    /// Compares level first, then quality, then id as the last tie-breaker. With mOrder true each
    /// value is negated to sort descending.
    /// </summary>
    private int CompareLevelAndQua(Pet x, Pet y)
    {
        int result;
        if (x.mLevel == y.mLevel)
        {
            result = ((x.mQua != y.mQua)
                ? (this.mOrder ? -x.mQua.CompareTo(y.mQua) : x.mQua.CompareTo(y.mQua))
                : (this.mOrder ? -x.mId.CompareTo(y.mId) : x.mId.CompareTo(y.mId)));
        }
        else
        {
            // Example with mOrder true: x at level 5 and y at level 3 give -(5.CompareTo(3)) = -1,
            // so x is placed before y.
            result = (this.mOrder ? -x.mLevel.CompareTo(y.mLevel) : x.mLevel.CompareTo(y.mLevel));
        }
        return result;
    }
}

/// <summary>
/// One cell of the pet grid, drawing a pooled tall card with flags for equipped, new and nest
/// position.
/// </summary>
public class PetBagItem : MonoBehaviour
{
    private UIPrefabPool baseTallCardItemPool;
    private Pet mPet;
    private GeneralBaseTallCardItem mBaseItem;
    public UISprite mEquipFlag;
    public UISprite mFightFlag;
    public UISprite mNewFlag;
    public UILabel mPosLabel;
    public UISprite generalPosSpr;
    public GeneralBaseTallCardItem.OnClickItemHandler onClickItemHandler;

    public Pet CurPet
    {
        get
        {
            return this.mPet;
        }
    }

    public void SetData(Pet pet)
    {
        this.mPet = pet;
        // The pool component is looked up once and cached for later SetData calls.
        if (null == this.baseTallCardItemPool)
        {
            this.baseTallCardItemPool = base.GetComponent<UIPrefabPool>();
        }
        this.mBaseItem = this.baseTallCardItemPool.SetSpawnCount<GeneralBaseTallCardItem>();
        // The click handler is copied into the card at this point, so onClickItemHandler must be
        // set before SetData.
        this.mBaseItem.onClickItemHandler = this.onClickItemHandler;
        this.mBaseItem.cardState = GeneralBaseTallCardItem.CardState.pet;
        this.mBaseItem.SetData(pet, pet.mName, -1, pet.mQua, pet.mHead, "UI/PetIcon/", pet.mIsNew, (int)pet.mLevel,
            true, true, CardType.CT_None);
        // The equipped flag follows whether the pet has a general card; the fight flag is always
        // hidden here.
        NGUITools.SetActive(this.mEquipFlag.gameObject, pet.mGeneralCard != null);
        NGUITools.SetActive(this.mFightFlag.gameObject, false);
        NGUITools.SetActive(this.mNewFlag.gameObject, pet.mIsNew);
        NGUITools.SetActive(this.mPosLabel.gameObject, pet.mNest != null);
        if (pet.mNest != null)
        {
            this.mPosLabel.text = string.Format(LanguageMgr.languageData.petBag_pos, pet.mNest.mTemplateId);
        }
    }

    /// <summary>
    /// Only works after SetData has created mBaseItem.
    /// </summary>
    public void SetSelect(bool select)
    {
        this.mBaseItem.state = ((!select)
            ? UISelectItem.State.normal
            : UISelectItem.State.selected);
    }
}

/// <summary>
/// The view behind PetBagController. Three mode entry points change labels and panels and then
/// share SetData, which fills the grid, the model preview and the selection.
/// </summary>
public class PetBagWindow : UIBasePane
{
    public GameObject mModelItemContainer;
    public GameObject modelItem_Prefab;
    private PetModelInfoItem mModelItem;
    public PetBagContainer mContainer;
    public UIDragScrollView mDragScrollView;
    public GameObject mEmptyTipGo;
    public GameObject mEquipGeneralLabel;
    public UIRichText generalNameLabel;
    public GameObject mCapacityPanel;
    public GameObject mSelectTips;
    public UILabel mCapacityLabel;
    public UIButton mAddBtn;
    public UIButton mSaleBtn;
    public UIButton mMainOpBtn;
    public UILabel mMainOpBtnLabel;
    private int totalCount;
    public PetBagWindow.OnSelectGeneralCardHandler onSelectPetCardHandler;

    /// <summary>
    /// Equip mode hides the capacity panel and the sell button, and also shows the target general's
    /// name.
    /// </summary>
    public void SetDataToEquip(List<Pet> petList, GeneralsCard gCard, Pet selectPet, int maxGeneBagCount,
        PetModelInfoItem.OnClickSkillItem onClickSkillItemHandler,
        PetModelInfoItem.OnClickPetMapHandler onClickPetMapHandler)
    {
        this.mMainOpBtnLabel.text = LanguageMgr.languageData.petBag_equip;
        NGUITools.SetActive(this.mEquipGeneralLabel.gameObject, true);
        NGUITools.SetActive(this.mCapacityPanel.gameObject, false);
        NGUITools.SetActive(this.mSelectTips, false);
        NGUITools.SetActive(this.mSaleBtn.gameObject, false);
        this.SetData(petList, selectPet, maxGeneBagCount, onClickSkillItemHandler, onClickPetMapHandler);
        int mAwakeAdvancedLevel = gCard.mAwakeInfo.mAwakeAdvancedLevel;
        string wakeLevelSignSprName = CardUtil.GetWakeLevelSignSprName(gCard.mQua, mAwakeAdvancedLevel);
        // When a wake-level sprite exists for the general's quality and awake level, its rich-text
        // image tag is placed before the name.
        if (string.IsNullOrEmpty(wakeLevelSignSprName))
        {
            this.generalNameLabel.text = gCard.mName;
        }
        else
        {
            this.generalNameLabel.text = string.Format("<img name='{0}'></img>", wakeLevelSignSprName) + gCard.mName;
        }
        this.generalNameLabel.fontColor = CardUtil.GetGeneralCardTextColor(gCard.mQua);
    }

    /// <summary>
    /// Normal mode shows the capacity panel and the sell button.
    /// </summary>
    public void SetDataToNormal(List<Pet> petList, Pet selectPet, int maxGeneBagCount,
        PetModelInfoItem.OnClickSkillItem onClickSkillItemHandler,
        PetModelInfoItem.OnClickPetMapHandler onClickPetMapHandler, bool opBtnSwitch)
    {
        this.mMainOpBtnLabel.text = LanguageMgr.languageData.petBag_washItem;
        NGUITools.SetActive(this.mEquipGeneralLabel.gameObject, false);
        NGUITools.SetActive(this.mCapacityPanel.gameObject, true);
        NGUITools.SetActive(this.mSelectTips, false);
        NGUITools.SetActive(this.mSaleBtn.gameObject, true);
        this.SetData(petList, selectPet, maxGeneBagCount, onClickSkillItemHandler, onClickPetMapHandler);
        // Runs after SetData, which may have just activated the main button, so a false switch
        // reliably hides it.
        if (!opBtnSwitch)
        {
            NGUITools.SetActive(this.mMainOpBtn.gameObject, false);
        }
    }

    public void SetDataToTraining(List<Pet> petList, Pet selectPet, int maxGeneBagCount,
        PetModelInfoItem.OnClickSkillItem onClickSkillItemHandler,
        PetModelInfoItem.OnClickPetMapHandler onClickPetMapHandler)
    {
        this.mMainOpBtnLabel.text = LanguageMgr.languageData.petBag_training;
        NGUITools.SetActive(this.mEquipGeneralLabel.gameObject, false);
        NGUITools.SetActive(this.mCapacityPanel.gameObject, false);
        NGUITools.SetActive(this.mSelectTips, true);
        NGUITools.SetActive(this.mSaleBtn.gameObject, false);
        this.SetData(petList, selectPet, maxGeneBagCount, onClickSkillItemHandler, onClickPetMapHandler);
    }

    /// <summary>
    /// Shared by all modes. totalCount is kept for SetBagCapacity, and the main button is active
    /// only when the list is non-empty and a pet is selected.
    /// </summary>
    private void SetData(List<Pet> petList, Pet selectPet, int maxGeneBagCount,
        PetModelInfoItem.OnClickSkillItem onClickSkillItemHandler,
        PetModelInfoItem.OnClickPetMapHandler onClickPetMapHandler)
    {
        this.totalCount = petList.Count;
        // Example: 7 pets and a capacity of 30 give "7/30".
        this.mCapacityLabel.text = this.totalCount + "/" + maxGeneBagCount;
        NGUITools.SetActive(this.mEmptyTipGo.gameObject, this.totalCount == 0);
        NGUITools.SetActive(this.mMainOpBtn.gameObject, this.totalCount > 0 && selectPet != null);
        this.mDragScrollView.scrollView = this.mContainer.scrollView;
        this.mContainer.onClickBagItemHandler = new GeneralBaseTallCardItem.OnClickItemHandler(this.OnSelectPet);
        this.mContainer.SetGameItemData(new ArrayList(petList));
        // The model preview is created once per window; its skill and map handlers are assigned
        // only at creation, so later calls do not replace them.
        if (null == this.mModelItem)
        {
            GameObject gameObject = NGUITools.AddChild(this.mModelItemContainer, this.modelItem_Prefab);
            this.mModelItem = gameObject.GetComponent<PetModelInfoItem>();
            this.mModelItem.onClickSkillItemHandler = onClickSkillItemHandler;
            this.mModelItem.onClickPetMapHandler = onClickPetMapHandler;
        }
        // Applies the initial selection through the same path as a click, so the controller's
        // selection callback also receives it.
        this.OnSelectPet(selectPet);
        this.mMainOpBtn.isEnabled = (selectPet != null);
    }

    /// <summary>
    /// The preview is updated even for null. Highlighting and the callback happen only for a real
    /// pet.
    /// </summary>
    private void OnSelectPet(object o)
    {
        Pet pet = o as Pet;
        this.mModelItem.SetData(pet, true);
        if (pet != null)
        {
            this.mContainer.SetItemsSelect(pet);
            if (this.onSelectPetCardHandler != null)
            {
                this.onSelectPetCardHandler(pet);
            }
        }
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Uses totalCount from the last SetData, so it is only correct after a mode entry point has
    /// run.
    /// </summary>
    public void SetBagCapacity(int packageCapacity)
    {
        this.mCapacityLabel.text = this.totalCount + "/" + packageCapacity;
    }

    public delegate void OnSelectGeneralCardHandler(Pet c);

}

public class PetCardHeadItem : MonoBehaviour
{
    public UISprite border;
    public UISprite bottomBgSpr;
    public CardHeadTexture texture;
    public UILabel itemNameLabel;
    public UILabel levelLabel;
    private Pet mPet;

    /// <summary>
    /// Draws a pet's head card: quality-based border and name colour, head texture, name and "Lv."
    /// level text.
    /// </summary>
    public void SetData(Pet pet)
    {
        this.mPet = pet;
        this.border.spriteName = CardUtil.GetCardBorderName(ResourceType.RT_Pet, pet.mQua, pet.mQua, 1);
        this.bottomBgSpr.spriteName =
            CardUtil.GetCardBorderBottomBgName(ResourceType.RT_Pet, pet.mQua, pet.mQua, 1);
        this.texture.SetData(pet.mHead, CardHeadUtil.ConvertTypeToPath(ResourceType.RT_Pet), 3);
        this.itemNameLabel.text = pet.mName;
        this.itemNameLabel.color = CardUtil.GetCardNameTextColor(ResourceType.RT_Pet, pet.mQua, pet.mQua, 1);
        this.levelLabel.text = "Lv." + pet.mLevel;
    }

}

/// <summary>
/// Popup for the pet equipped on one general. It can reopen the bag to change the pet, send an
/// unload request, or open the wash screen, and each path returns to the general's card screen.
/// </summary>
public class PetChangeHeroController : GameUIController
{
    /// <summary>
    /// Must be set before opening; OnOpenView looks up the equipped pet by this general's mPetId.
    /// </summary>
    public GeneralsCard mGeneralsCard { get; set; }

    public ControllerVoidDelegate onCloseHandler;
    public Pet mPet { get; private set; }
    public PetChangeHeroController.OnUnloadPetHandler onUnloadEquipHandler;

    protected override void OnCloseView()
    {
        CoverMask(false, null);
        IPet petModule = GetGameModule<IPet>();
        petModule.mPetEquipCb -= new OnPetEquipCb(this.OnPetEquipCb);
        PetChangeHeroWindow petChangeHeroWindow = this.GameView<PetChangeHeroWindow>();
        EventDelegate.Remove(petChangeHeroWindow.closedBtn.onClick, new EventDelegate.Callback(this.CloseThisView));
        EventDelegate.Remove(petChangeHeroWindow.petWashBtn.onClick, new EventDelegate.Callback(this.PetWashHandler));
        EventDelegate.Remove(petChangeHeroWindow.petUnloadBtn.onClick, new EventDelegate.Callback(this.PetUnloadHandler));
        EventDelegate.Remove(petChangeHeroWindow.petChangeBtn.onClick, new EventDelegate.Callback(this.PetChangeHandler));
    }

    protected override void OnOpenView()
    {
        CoverMask(true, null);
        IPet petModule = GetGameModule<IPet>();
        petModule.mPetEquipCb += new OnPetEquipCb(this.OnPetEquipCb);
        PetChangeHeroWindow petChangeHeroWindow = this.GameView<PetChangeHeroWindow>();
        EventDelegate.Set(petChangeHeroWindow.closedBtn.onClick, new EventDelegate.Callback(this.CloseThisView));
        EventDelegate.Set(petChangeHeroWindow.petWashBtn.onClick, new EventDelegate.Callback(this.PetWashHandler));
        EventDelegate.Set(petChangeHeroWindow.petUnloadBtn.onClick, new EventDelegate.Callback(this.PetUnloadHandler));
        EventDelegate.Set(petChangeHeroWindow.petChangeBtn.onClick, new EventDelegate.Callback(this.PetChangeHandler));
        // mPet comes from the module by id and can be null; GetAttrChangeHandler checks for that.
        this.mPet = petModule.GetPetById(this.mGeneralsCard.mPetId);
        petChangeHeroWindow.SetData(this.mGeneralsCard, this.mPet);
    }

    /// <summary>
    /// Closes this popup and calls CloseAllView with the lobbyMenu tag before opening the wash
    /// screen. When the wash screen closes, the card info screen reopens for this general with the
    /// full generals list.
    /// </summary>
    private void PetWashHandler()
    {
        this.CloseThisView();
        base.CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
        PetWashAttriController primaryController = GetController<PetWashAttriController>(GameViewTag.petWashAttri);
        primaryController.mSelectPet = this.mPet;
        primaryController.onCloseHandler = delegate
        {
            BagCardInfoController controller = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
            controller.SetShowCardList(this.mGeneralsCard, this.GetCardArrayList());
            controller.SetViewActive(true);
        };
        primaryController.SetViewActive(true);
    }

    private ArrayList GetCardArrayList()
    {
        List<GeneralsCard> generals = this.GetGameModule<IGenerals>().GetGenerals();
        return new ArrayList(generals);
    }

    /// <summary>
    /// Reuses PetBagController in equip mode via SelectProtectGCard. Because that controller closes
    /// before firing its equip callback, the card info screen is reopened and then receives the
    /// attribute effect.
    /// </summary>
    private void PetChangeHandler()
    {
        this.CloseThisView();
        base.CloseAllView(new GameViewTag[] { GameViewTag.lobbyMenu });
        PetBagController primaryController = GetController<PetBagController>(GameViewTag.petBag);
        primaryController.SelectProtectGCard = this.mGeneralsCard;
        primaryController.onCloseHandler = delegate
        {
            BagCardInfoController controller = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
            controller.SetShowCardList(this.mGeneralsCard, this.GetCardArrayList());
            controller.SetViewActive(true);
        };
        primaryController.onEquipPetHandler = delegate(List<AttrShowAddValue> values)
        {
            BagCardInfoController controller = GetController<BagCardInfoController>(GameViewTag.bagCardInfo);
            controller.ShowAttrChangeEffect(values);
        };
        primaryController.SetViewActive(true);
    }

    /// <summary>
    /// Sends an equip request with pet id 0 for this general; the outcome arrives in OnPetEquipCb.
    /// </summary>
    private void PetUnloadHandler()
    {
        IPet petModule = GetGameModule<IPet>();
        petModule.SendPetEquip(0, this.mGeneralsCard.mId);
    }

    /// <summary>
    /// On success the one-shot unload handler runs first and this view closes after it; failures
    /// are shown as a tip.
    /// </summary>
    private void OnPetEquipCb(int retCode)
    {
        if (retCode == 0)
        {
            if (this.onUnloadEquipHandler != null)
            {
                this.onUnloadEquipHandler(this.GetAttrChangeHandler());
                this.onUnloadEquipHandler = null;
            }
            this.CloseThisView();
        }
        else
        {
            base.ProcessErrorCode(retCode, GameUIController.ShowMessageType.messageTip);
        }
    }

    /// <summary>
    /// Returns an empty list when no pet was found, so the handler always gets a non-null list.
    /// </summary>
    private List<AttrShowAddValue> GetAttrChangeHandler()
    {
        List<AttrShowAddValue> list = new List<AttrShowAddValue>();
        if (this.mPet != null)
        {
            list = this.mPet.GetAttrChangeValues(-1);
        }
        return list;
    }

    /// <summary>
    /// Unlike PetBagController, there is no lobby fallback: without a close handler the view just
    /// hides.
    /// </summary>
    private void CloseThisView()
    {
        SetViewActive(false);
        if (this.onCloseHandler != null)
        {
            this.onCloseHandler();
            this.onCloseHandler = null;
        }
    }

    public delegate void OnUnloadPetHandler(List<AttrShowAddValue> values);
}
