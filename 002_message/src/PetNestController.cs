/*
 * Runs the pet nest screen. On open it hooks this controller's handlers onto the IPet module's
 * result callbacks and the window's help and pet PvE buttons, then calls FreshData. FreshData
 * trims the nest list, picks a selected nest and passes both to PetNestWindow.SetData along with a
 * set of button callbacks. Most button handlers act on mSelectPetNest and either open another
 * controller or send an IPet request. Each request's result comes back through a registered
 * callback, which calls FreshData on retCode 0 and otherwise shows the error as a tip.
 * mSelectPetNest is shared state: it is set by the setter, the page-change handler or FreshData's
 * default pick, and cleared when leaving for the lobby or pet PvE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spark;

public class PetNestController : GameUIController
{
    public static int MAX_NEST_LEVEL = 3;
    /// <summary>
    /// Currently selected nest; most click handlers read this field rather than the argument the
    /// window passes them.
    /// </summary>
    private PetNest mSelectPetNest;

    /// <summary>
    /// Write-only, so another controller can preset which nest FreshData keeps selected instead of
    /// choosing a default.
    /// </summary>
    public PetNest SelectPetNest
    {
        set
        {
            this.mSelectPetNest = value;
        }
    }

    /// <summary>
    /// Nests shown in the window, replaced on every FreshData by the trimmed list from
    /// GetShowNests.
    /// </summary>
    private List<PetNest> petList;
    /// <summary>
    /// Rewards from the last successful egg claim, held until showOpenBoxAwards turns them into the
    /// reward view's list.
    /// </summary>
    private List<ResourceRewardInfo> mRds;

    /// <summary>
    /// Unhooks the IPet callbacks and the two button handlers added in OnOpenView, then hands the
    /// window the callbacks to release in Dispose.
    /// </summary>
    protected override void OnCloseView()
    {
        IPet module = GetGameModule<IPet>();
        module.mOnChangePetTrainStatusCB -= OnChangePetTrainStatusCB;
        module.mOnPetNestUpgradeCB -= OnPetNestUpgradeCB;
        module.mOnTakePetEggRewardCB -= OnTakePetEggRewardCB;
        module.mOnChangePetFightCB -= OnChangePetFightCB;
        module.mOnPetNestInfoChangeCB -= OnPetNestInfoChangeCB;
        module.mOnPetAddMoodCB -= OnPetAddMoodCB;

        PetNestWindow pUI = GameView<PetNestWindow>();
        EventDelegate.Remove(pUI.mHelpBtn.onClick, OnHelpBtnHandler);
        EventDelegate.Remove(pUI.mGoPetPveBtn.onClick, OnPetPveBtnHandler);

        pUI.Dispose(OnGetPetEquipSwitch, GetPetMaxAdvancedLevel, OnClickNestUpdateBtnHandler, OnClickChangePetBtnHandler,
            OnClickStopTrainBtnHandler, OnClickChestBtnHandler, OnClickEvolveMapBtnHander, OnClickPetGiftBtnHandler, 
            OnClickSetFightBtnHandler, OnClickEvolveBtnHandler, OnClickOpenLockBtnHandler, OnClickAddPetBtnHandler, 
            OnClickSkillItemHandler, OnClickChangePetSkillBtnHandler);
    }

    protected override void OnOpenView()
    {
        // CloseThis is passed as the menu's close action, so leaving through the menu also clears
        // the selection and reopens the lobby.
        ShowMenu(true, CloseThis);

        IPet module = GetGameModule<IPet>();
        // Five callbacks are assigned, replacing whatever handler the module held, while the mood
        // callback is added with +=.
        module.mOnChangePetTrainStatusCB = OnChangePetTrainStatusCB;
        module.mOnPetNestUpgradeCB = OnPetNestUpgradeCB;
        module.mOnTakePetEggRewardCB = OnTakePetEggRewardCB;
        module.mOnChangePetFightCB = OnChangePetFightCB;
        module.mOnPetNestInfoChangeCB = OnPetNestInfoChangeCB;
        module.mOnPetAddMoodCB += OnPetAddMoodCB;

        PetNestWindow pUI = GameView<PetNestWindow>();
        EventDelegate.Set(pUI.mHelpBtn.onClick, OnHelpBtnHandler);
        EventDelegate.Set(pUI.mGoPetPveBtn.onClick, OnPetPveBtnHandler);

        // Runs last, so the window is filled only after every result callback is in place.
        FreshData();
    }

    /// <summary>
    /// Refreshes only on success; a nonzero code leaves the screen as it was.
    /// </summary>
    private void OnPetAddMoodCB(int retCode, Pet p)
    {
        if (retCode == 0)
        {
            FreshData();
        }
    }

    public void FreshData()
    {
        IPet module = GetGameModule<IPet>();
        PetNestWindow pUI = GameView<PetNestWindow>();      

        // GetShowNests reads this.petList, so it must point at the module's full list before the
        // trimmed list replaces it.
        this.petList = module.mPetNestList;
        string nestsUseInfoStr;
        this.petList = GetShowNests(out nestsUseInfoStr);

        // Picks a default only when nothing is selected. The first nest with a pet is chosen
        // unless a later one holds the fighting pet, which wins and ends the loop. For example,
        // [empty, A, B(fighting)] selects B. If no nest has a pet, the last pass falls back to
        // nest 0. An empty list leaves the selection null.
        if (this.mSelectPetNest == null)
        {
            for (int i = 0; i < this.petList.Count; i++)
            {
                if (this.petList[i].mPet != null)
                {
                    if (this.mSelectPetNest == null || this.petList[i].mPet.mIsFight)
                    {
                        this.mSelectPetNest = this.petList[i];
                        if (this.petList[i].mPet.mIsFight)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    if (i == this.petList.Count - 1 && this.mSelectPetNest == null)
                    {
                        this.mSelectPetNest = this.petList[0];
                    }
                }
            }
        }

        // The window receives an ArrayList copy of the trimmed nests, the "used/unlocked" text and
        // the callbacks it will invoke.
        pUI.SetData(new ArrayList(petList), mSelectPetNest, nestsUseInfoStr, 
            OnGetPetEquipSwitch, GetPetCanAdvanced, GetPetMaxAdvancedLevel, 
            OnClickNestUpdateBtnHandler, OnClickChangePetBtnHandler,
            OnClickStopTrainBtnHandler, OnClickChestBtnHandler, OnClickEvolveMapBtnHander, OnClickPetGiftBtnHandler, 
            OnClickSetFightBtnHandler, OnClickEvolveBtnHandler, OnClickOpenLockBtnHandler, OnClickAddPetBtnHandler, 
            OnClickSkillItemHandler, OnClickChangePetSkillBtnHandler,
            OnGoPetBagBtnHandler, OnChangePageDataHandler);
    }

    private bool OnGetPetEquipSwitch()
    {
        return GetGameModule<IPet>().IsPetEquipOpen();
    }

    /// <summary>
    /// Uses the same test as OnClickEvolveBtnHandler. The user level must reach the next
    /// advancement's mNeedLevel, the pet must be exactly level 20, and mAdvancedPetId must be
    /// positive. A null pet gives false.
    /// </summary>
    private bool GetPetCanAdvanced(Pet pet)
    {
        if(pet == null)
        {
            return false;
        }

        IPet module = GetGameModule<IPet>();
        IUser uModule = GetGameModule<IUser>();

        int userLevel = uModule.mUserInfo.mLevel;
        int maxLevel = module.GetPetMaxAdvancedLevel(pet);

        PetAdvancedTemplate next = module.GetPetAvancedCond(pet);

        return userLevel >= next.mNeedLevel && (pet.mLevel == 20 && pet.mAdvancedPetId > 0);
    }

    /// <summary>
    /// Thin wrapper so the window can ask for the cap without holding the module.
    /// </summary>
    private int GetPetMaxAdvancedLevel(Pet pet)
    {
        IPet module = GetGameModule<IPet>();

        return module.GetPetMaxAdvancedLevel(pet);
    }

    /// <summary>
    /// 获取显示的巢穴list
    /// </summary>
    /// <returns></returns>
    private List<PetNest> GetShowNests(out string nestsUseInfoStr)
    {
        // existNum counts nests before the first locked one; useNum counts those among them that
        // hold a pet.
        int existNum = 0;
        int useNum = 0;

        List<PetNest> sNests = new List<PetNest>();
        // Adds nests in order up to and including the first locked one, then stops. The locked
        // nest is shown but not counted. For example, [pet, empty, locked, locked] yields three
        // nests and the text "1/2".
        for(int i=0; i<this.petList.Count; i++)
        {
            sNests.Add(this.petList[i]);          

            if(this.petList[i].mLocked)
            {
                break;
            } 

            existNum++;
            if(this.petList[i].mPet != null)
            {
                useNum++;
            }
        }

        nestsUseInfoStr = useNum + "/" + existNum;

        return sNests;
    }

    //改变宠物培养状态回调
    private void OnChangePetTrainStatusCB(int retCode)
    {
        // Success redraws with the new training state; any other code goes to ProcessErrorCode as
        // a tip.
        if (retCode == 0)
        {
            this.FreshData();
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnPetNestUpgradeCB(int retCode, PetNest nest)
    {
        if (retCode == 0)
        {
            // The message and the room effect use the selected nest rather than the nest argument,
            // and the effect plays after FreshData has redrawn the window.
            this.ShowMessageTip(string.Format(LanguageMgr.languageData.petNest_upgradeSucc, this.mSelectPetNest.mName));
            this.FreshData();

            PetNestWindow m_pUI = this.GameView<PetNestWindow>();
            m_pUI.PlayNestRoomEffect(this.mSelectPetNest);
        }
        else
        {
            ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnTakePetEggRewardCB(int retCode, PetNest nest, List<ResourceRewardInfo> rds)
    {
        if (retCode == 0)
        {
            // Stores the rewards and plays the box effect. A click on the mask then closes the
            // popup and shows the rewards through showOpenBoxAwards.
            this.mRds = rds;
            PetNestWindow pUI = this.GameView<PetNestWindow>();
            pUI.showOpenBoxAwards = this.showOpenBoxAwards;
            pUI.ShowBoxOpenEffect(3.5f);
            UIEventListener.Get(pUI.maskCollider.gameObject).onClick = (GameObject o) => {
                pUI.onClickMaskPanel();
                this.showOpenBoxAwards();
            };
        }
        else
        {
            this.ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    public override void IndirectCloseView()
    {
        PetNestWindow pUI = this.GameView<PetNestWindow>();
        // While the reward popup is up, an indirect close dismisses it and shows the awards
        // instead of closing the screen.
        if (pUI.IsPopUpTipItem())
        {
            pUI.onClickMaskPanel();
            this.showOpenBoxAwards();
        }
        else
        {
            this.CloseThis();
        }
    }

    void showOpenBoxAwards()
    {
        PetNestWindow pUI = this.GameView<PetNestWindow>();
        // Refreshes first so the nest's egg state is current behind the reward view.
        this.FreshData();

        DropRewardController rewardController = this.GetController<DropRewardController>(GameViewTag.dropReward);
        rewardController.Atlas = pUI.mRewardAtlas;
        rewardController.Title = LanguageMgr.languageData.petNest_petBox;
        // Arguments: {0} names the mood icon from the pet's mood level, {1} is the mood level's
        // name for the language text, and {2} is mood level plus one. For example, mood level 2
        // gives icon petMoodIcon-2 and "x3". A pet must be present in the selected nest.
        rewardController.TopTip = string.Format("<img name='petMoodIcon-{0}'></img>  " + LanguageMgr.languageData.petNest_awards + " <font name='UI/Font/FZDHTJW' color='ffea00' size='30'>x{2}</font>",mSelectPetNest.mPet.mMoodLevel, mSelectPetNest.mPet.mMoodLevelInfo.mName, mSelectPetNest.mPet.mMoodLevel + 1);
        // CardLogicController converts the stored mRds into the view objects the reward view
        // lists.
        rewardController.rewardList = GetController<CardLogicController>(GameViewTag.cardLogic).GetRewardsListVO(mRds);
        rewardController.SetViewActive(true);
    }

    /// <summary>
    /// 改变宠物出战回调
    /// </summary>
    /// <param name="retCode"></param>
    private void OnChangePetFightCB(int retCode)
    {
        // Success shows a tip, then redraws so the fighting marker moves.
        if(retCode == 0)
        {
            this.ShowMessageTip(LanguageMgr.languageData.petNest_changeSucc);
            this.FreshData();
        }
        else
        {
            this.ProcessErrorCode(retCode, ShowMessageType.messageTip);
        }
    }

    private void OnPetNestInfoChangeCB(PetNest n)
    {
        this.FreshData();
    }

    /// <summary>
    /// Only records the page's nest without redrawing, so the next FreshData keeps it selected.
    /// </summary>
    private void OnChangePageDataHandler(PetNest petNest)
    {
        this.mSelectPetNest = petNest;
        
    }

    #region 点击UI按钮回调

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    /// <param name="petNest"></param>
    private void OnClickNestUpdateBtnHandler(PetNest petNest)
    {
        // Works on the selected nest. At MAX_NEST_LEVEL it shows a notice whose button only closes
        // the box (cfl). Otherwise it shows a confirmation that lists the cost, the nest name, the
        // current and next level names and the exp lines for levels 1 to 3, with cfm on confirm.
        if (mSelectPetNest.mLevel == MAX_NEST_LEVEL)
        {
            MessageBox(LanguageMgr.languageData.operation_title, string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petNest_maxLevel),  ConfirmStrFormatUtil.GetRoleName(mSelectPetNest.mName,true,  "#a5c442")), cfl, false, null, LanguageMgr.languageData.pveRewardBox_known, string.Empty, null);
        }
        else
        {
            MessageBox(" ", 
                string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petNest_nestUpgrade),
                ConfirmStrFormatUtil.GetGoldImgAndCount(this.mSelectPetNest.mLevelInfo.mNeedGold), 
                ConfirmStrFormatUtil.GetRoleName(this.mSelectPetNest.mName,true,  "#a5c442"), 
                GetNestLevelName(this.mSelectPetNest.mLevel), 
                GetNestLevelName(this.mSelectPetNest.mLevel + 1),
                GetNestExpDesStr(1, false),
                GetNestExpDesStr(2, true),
                GetNestExpDesStr(3, true),
                ConfirmStrFormatUtil.LineImg), 
                cfm, true, null, string.Empty, string.Empty, null);
        }
    }

    /// <summary>
    /// 拿经验加成与巢穴类型
    /// </summary>
    /// <returns></returns>
    private string GetNestExpDesStr(int level, bool hasLineBreak = true)
    {
        // Builds one line: an optional leading newline, the level's name, then the highlighted
        // base-exp bonus. Level 1 passes no break so the list starts on the current line.
        return string.Format(LanguageMgr.languageData.petNest_trainPos, (hasLineBreak ? "\n" : string.Empty), GetNestLevelName(level), ConfirmStrFormatUtil.GetImportantText(
            string.Format(LanguageMgr.languageData.petAdvence_addExp, ConfirmStrFormatUtil.GetNormalCount(GetNestLevelBaseExp(level)))));
    }

    /// <summary>
    /// 获取等级名称 带颜色
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private string GetNestLevelName(int level)
    {
        List<PetNestUpgradeTemplate> nestUpgradeList = this.GetGameModule<IPet>().mNestUpgradeList;
        // Index is level - 1, so the upgrade list is read as ordered by level from 1. Level 3
        // reads index 2; level 0 or a level past the list's count throws
        // ArgumentOutOfRangeException.
        return this.GetGameModule<IPet>().mNestUpgradeList[level - 1].mName;
    }

    /// <summary>
    /// 获取等级基础经验值加成
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static int GetNestLevelBaseExp(int level)
    {
        // Static and reached through GameApp, so other code can read the bonus without this
        // controller.
        return GameApp.Inst.ModuleMgr.GetModule<IPet>().mNestUpgradeList[level - 1].mBaseExp;
    }

    //点击更换宠物
    private void OnClickChangePetBtnHandler(Pet pet)
    {
        // Hides this view while the pet bag picks a replacement for the selected nest;
        // onCloseHandler shows this view again.
        this.SetViewActive(false);
        PetBagController petController = this.GetController<PetBagController>(GameViewTag.petBag);
        petController.resultDesc = LanguageMgr.languageData.petNest_changePetSucc;
        petController.SelectPetNest = this.mSelectPetNest;
        petController.onCloseHandler = delegate
        {
            this.SetViewActive(true);
        };
        petController.SetViewActive(true);
    }

    //点击停止培养
    private void OnClickStopTrainBtnHandler(Pet pet)
    {
        string plusTips = string.Empty;

        // Seconds until one hour after the last exp gain. For example, last gain at 1000 and now
        // 2800 gives 1000 + 3600 - 2800 = 1800, shown through SecondsToMMSS. The loss warning
        // appears only below level 20.
        int leftSecond = mSelectPetNest.mLastAddPetExpTime + 3600 - TimeUtil.GetNowUnixTicks();
        if (leftSecond > 0 && pet.mLevel < 20)
        {
            plusTips += "\n" + string.Format(LanguageMgr.languageData.petAdvence_lossExp, UIUtil.SecondsToMMSS(leftSecond));
        }
        if (mSelectPetNest.mPet.mIsFight)
        {
            plusTips += "\n" + LanguageMgr.languageData.petAdvence_petBattle;
        }
        // Warns that an egg is ready and unclaimed when its generate time has passed.
        if (mSelectPetNest.mGenerateEggTime <= TimeUtil.GetNowUnixTicks())
        {
            plusTips += "\n" + LanguageMgr.languageData.petAdvence_noGetbox;
        }

        StopTrainingPetConfirm(plusTips);
    }


    private void StopTrainingPetConfirm(string plusTips = "")
    {
        // The extra warnings are appended to the base text before it is formatted with the pet
        // name coloured by quality. On confirm it sends the nest template id with -1, and the
        // result returns through OnChangePetTrainStatusCB.
        MessageBox(" ", string.Format(ConfirmStrFormatUtil.GetBaseFormatStr(LanguageMgr.languageData.petNest_stopTrain + plusTips), ConfirmStrFormatUtil.GetRoleName(this.mSelectPetNest.mPet.mName, true, NGUIText.EncodeColor(CardUtil.GetPetCardTextColor(this.mSelectPetNest.mPet.mQua)))), () =>
        {
            CloseMessageBox();
            this.GetGameModule<IPet>().SendChangePetTrainStatusRequest((int)this.mSelectPetNest.mTemplateId, -1);
        }, true, 
        null, 
        string.Empty, string.Empty, 
        null);
    }

    //领取宠物
    private void OnClickChestBtnHandler(Pet pet)
    {
        // Before the egg time only a tip is shown; afterwards the claim request goes out and its
        // result arrives in OnTakePetEggRewardCB.
        if (mSelectPetNest.mGenerateEggTime > TimeUtil.GetNowUnixTicks())
        {
            this.ShowMessageTip(LanguageMgr.languageData.petNest_openBox);
        }
        else
        {
            this.GetGameModule<IPet>().SendTakePetEggRewardRequest((int)this.mSelectPetNest.mTemplateId);
        }
    }

    private void OnClickEvolveMapBtnHander(Pet pet)
    {
        PetAdvenceMapController petAdvenceMapController = GetController<PetAdvenceMapController>(GameViewTag.petAdvenceMap);
        petAdvenceMapController.mainPet = this.mSelectPetNest.mPet;
        petAdvenceMapController.SetViewActive(true);
    }

    private void OnClickPetGiftBtnHandler(Pet pet)
    {
        //打开宠物互动界面
        PetMoodController controller = GetController<PetMoodController>(GameViewTag.petMood);
        // The mood view is opened for the selected nest's pet, not the argument.
        controller.CurPet = mSelectPetNest.mPet;
        controller.SetViewActive(true);
    }

    private void OnClickSetFightBtnHandler(Pet pet)
    {
        // Toggles the fighting pet: -1 clears it, otherwise the selected pet's id is sent;
        // OnChangePetFightCB handles the reply.
        if (mSelectPetNest.mPet.mIsFight)
        {
            this.GetGameModule<IPet>().SendChangePetFightRequest(-1);
        }
        else
        {
            this.GetGameModule<IPet>().SendChangePetFightRequest(mSelectPetNest.mPet.mId);
        }
    }

    /// <summary>
    /// True when any shown nest holds a fighting pet; nests without a pet are skipped.
    /// </summary>
    private bool isHaveFightPet()
    {
        for (int i = 0; i < petList.Count; i++)
        {
            if (petList[i].mPet != null && petList[i].mPet.mIsFight)
            {
                return true;
            }
        }
        return false;
    }

    private void OnClickEvolveBtnHandler(Pet pet)
    {
        IPet module = GetGameModule<IPet>();
        IUser uModule = GetGameModule<IUser>();

        int userLevel = uModule.mUserInfo.mLevel;
        int maxLevel = module.GetPetMaxAdvancedLevel(pet);

        PetAdvancedTemplate next = module.GetPetAvancedCond(pet);

        // On a pass it hides this view and opens advancement for the selected pet, restoring this
        // view on close. On a failure it reports the first reason in order: a negative
        // mAdvancedPetId, then a level below 20, then the user level.
        if (userLevel >= next.mNeedLevel && (pet.mLevel == 20 && pet.mAdvancedPetId > 0))
        {
            this.SetViewActive(false);
            PetAdvenceController petAdvenceController = GetController<PetAdvenceController>(GameViewTag.petAdvence);
            petAdvenceController.mainPet = this.mSelectPetNest.mPet;
            petAdvenceController.onCloseHandler = delegate
            {
                this.SetViewActive(true);
            };
            petAdvenceController.SetViewActive(true);
        }
        else
        {
            if (pet.mAdvancedPetId < 0)
            {
                this.ShowMessageTip(LanguageMgr.languageData.petNest_upgradeLimit);
            }
            else if (pet.mLevel < 20)
            {          
                this.ShowMessageTip(string.Format(LanguageMgr.languageData.petNest_levelLimit, 20));
            }
            else
            {
                ShowMessageTip(string.Format(LanguageMgr.languageData.petNest_masterLevelLimit, next.mNeedLevel));
            }
        }       
    }

    /// <summary>
    /// 前往宠物背包界面
    /// </summary>
    /// <param name="pet"></param>
    private void OnGoPetBagBtnHandler(Pet pet)
    {
        // Opens the pet bag without a nest, unlike the change and add handlers.
        this.SetViewActive(false);
        PetBagController petController = this.GetController<PetBagController>(GameViewTag.petBag);
        petController.onCloseHandler = delegate
        {
            this.SetViewActive(true);
        };
        petController.SetViewActive(true);
    }


    /// <summary>
    /// 尚未解锁巢穴点击开启
    /// </summary>
    /// <param name="petNest"></param>
    private void OnClickOpenLockBtnHandler(PetNest petNest)
    {
        // Tells the user the level at which this locked nest opens.
        this.ShowMessageTip(string.Format(LanguageMgr.languageData.AstrologyReward_OneKeyTakeNeedLevel, petNest.mUnLockLevel));
    }

    private void OnClickAddPetBtnHandler(PetNest petNest)
    {
        this.SetViewActive(false);
        PetBagController petController = this.GetController<PetBagController>(GameViewTag.petBag);
        // Passes the selected nest, which may differ from the argument, as the target for the pet
        // the bag picks.
        petController.SelectPetNest = this.mSelectPetNest;
        petController.onCloseHandler = delegate
        {
            this.SetViewActive(true);
        };
        petController.SetViewActive(true);
    }

    private void OnClickSkillItemHandler(Pet pet)
    {       
        PetSkillController petSkillController = GetController<PetSkillController>(GameViewTag.petSkill);
        // The skill views use the pet passed by the window, not the selected nest's pet.
        petSkillController.CurPet = pet;
        petSkillController.SetViewActive(true);
    }

    private void OnClickChangePetSkillBtnHandler(Pet pet)
    {
        PetChangeSkillController skilleController = GetController<PetChangeSkillController>(GameViewTag.petChangeSkill);
        skilleController.mSelectPet = pet;
        skilleController.SetViewActive(true);
    }

    private void OnHelpBtnHandler()
    {
        RuleController ruleController = this.GetController<RuleController>(GameViewTag.rule);
        ruleController.title = LanguageMgr.languageData.pet_ruleTitle;
        ruleController.content = LanguageMgr.languageData.pet_ruleContent;
        ruleController.SetViewActive(true);
    }

    private void CloseThis()
    {
        this.SetViewActive(false);
        // Clearing the selection makes the next open pick a default again.
        this.mSelectPetNest = null;
        this.GetController<LobbyMainController>(GameViewTag.lobbyMain).SetViewActive(true);
    }

    private void OnPetPveBtnHandler()
    {
        // Clears the selection before handing control to the lobby's pet PvE entry.
        this.mSelectPetNest = null;
        this.GetController<LobbyMainController>(GameViewTag.lobbyMain).OnClickPetPveHandler();
    }

    private void cfl()
    {
        CloseMessageBox();
    }

    private void cfm()
    {
        CloseMessageBox();

        // Compares the user's mDiamond with the upgrade cost. When short, it shows a tip whose
        // callback cfp reactivates this view; otherwise it sends the upgrade request, answered
        // through OnPetNestUpgradeCB.
        if (GetGameModule<IUser>().mUserInfo.mDiamond < this.mSelectPetNest.mLevelInfo.mNeedGold)
        {
            this.ShowMessageTip(LanguageMgr.languageData.text_lackGold, cfp);
        }
        else
        {
            GetGameModule<IPet>().SendPetNestUpgradeRequest((int)this.mSelectPetNest.mTemplateId);
        }
    }

    private void cfp()
    {
        this.SetViewActive(true);
    }
    #endregion
}
