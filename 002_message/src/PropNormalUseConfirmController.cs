/*
 * Controls the confirm dialog for items that are "used" by jumping to another game screen.
 * propItemVO must be set before the view opens, because OnOpenView, SetData and OnUseHandler all
 * read it without a null check. Opening covers the screen with a mask and binds cancel and use,
 * and closing undoes both in the same order. On use, the switch on mItemType picks the
 * destination: most branches call CloseAllView with the lobby menu tag, get the target controller
 * and show it, and some first check the player's level against the module's open level and show a
 * tip instead. Item types with no case do nothing, and the dialog stays open.
 */
using ArtSharedDll;

public class PropNormalUseConfirmController : GameUIController 
{
    PropItemVO mPropItemVO;
    public PropItemVO propItemVO
    {
        set{mPropItemVO = value;}
    }

    protected override void OnOpenView()
    {
        // The mask stays until OnCloseView clears it, so the two calls have to stay paired.
        CoverMask(true);
        PropNormalUseConfirmWindow view = GameView<PropNormalUseConfirmWindow>();

        view.SetData(mPropItemVO);

        // EventDelegate.Set replaces what is already on onClick, so reopening the dialog does not
        // stack duplicate handlers.
        EventDelegate.Set(view.cancleBt.onClick, OnCloseThis);
        EventDelegate.Set(view.useBt.onClick, OnUseHandler);
    }

    protected override void OnCloseView()
    {
        CoverMask(false);

        PropNormalUseConfirmWindow view = this.GameView<PropNormalUseConfirmWindow>();
        // The same handlers as in OnOpenView are removed, so a hidden view does not keep calling
        // into this controller.
        EventDelegate.Remove(view.cancleBt.onClick, OnCloseThis);
        EventDelegate.Remove(view.useBt.onClick, OnUseHandler);
    }

    private void OnCloseThis()
    {
        // Hiding the view is what leads to OnCloseView, which clears the mask and the bindings.
        SetViewActive(false);
    }

    private void OnUseHandler()
    {
        // This value is shared by all the level-gated cases, and each case sets it from its own
        // module before comparing.
        int openLevel = 0;

        switch (mPropItemVO.mItemType)
        {
            case ItemType.IT_AdvancedStone:
                // Other views are closed before the bag opens on its Train page; onCloseHandler
                // shows the lobby's footStoneController again when the bag closes.
                this.CloseAllView(GameViewTag.lobbyMenu);
                BagController bagController = GetController<BagController>(GameViewTag.bag);
                bagController.selectIndex = (int)EquipComposeType.Train;
                bagController.onCloseHandler = () =>
                {
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                };
                bagController.SetViewActive(true);
                break;
            case ItemType.IT_Wash:
			case ItemType.IT_TreasureEssence:
                this.CloseAllView(GameViewTag.lobbyMenu);
                EquipBagController equipBag = GetController<EquipBagController>(GameViewTag.equipBag);
				// Wash opens page 0 of the equipment bag and TreasureEssence opens page 1.
				equipBag.selectIndex = mPropItemVO.mItemType == ItemType.IT_Wash ? 0 : 1;
                equipBag.onCloseHandler = () =>
				{						
					GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                };
                equipBag.SetViewActive(true);
                break;
            case ItemType.IT_FamousGeneralReward:
                IFamousGeneral familyGeneral = this.GetGameModule<IFamousGeneral>();
                // With no famous generals there is nowhere to go, so only a hint is shown.
                // Otherwise the last sent general is used, or the first in the list if none was
                // sent yet.
                if (familyGeneral.mFamousGeneralList.Count > 0)
                {
                    FamousGeneral famousGeneral;
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    if (familyGeneral.mLastSendFamousGeneral == null)
                    {
                        famousGeneral = familyGeneral.mFamousGeneralList[0];
                    }
                    else
                    {
                        famousGeneral = familyGeneral.mLastSendFamousGeneral;
                    }
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    FamousGeneralOperateController famousController = GetController<FamousGeneralOperateController>(GameViewTag.famousGeneralOperate);
                    famousController.SetFamousData(famousGeneral, familyGeneral.mFamousGeneralList);
                    famousController.onCloseHandler = () =>
                    {
                        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                    };

                    famousController.SetViewActive(true);
                }
                else
                {
                    ShowMessageTip(LanguageMgr.languageData.propItem_cant_int_famous_hint);
                }
                break;
            case ItemType.IT_RefreshMoneySpinner:
                IActivityDuplicate iActivityDuplicate = this.GetGameModule<IActivityDuplicate>();
                openLevel = iActivityDuplicate.GetActivityDuplicateOpenLevel();
                IUser mUser = this.GetGameModule<IUser>();
                // The module opens at exactly openLevel. For example, with openLevel 30, level 30
                // opens the activity and level 29 gets the tip.
                if (mUser.mUserInfo.mLevel >= openLevel)
                {
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    ActivityPVEController controller = GetController<ActivityPVEController>(GameViewTag.ActivityPVE);
                    controller.onCloseHandler = () =>
                    {
                        GetController<LobbyMenuController>(GameViewTag.lobbyMenu).footStoneController.SetViewActive(true);
                    };
                    controller.SetViewActive(true);
                }
                else
                {
                    this.ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_acivityDuplicate, openLevel, LanguageMgr.languageData.activity_duplicate_no_open_desc);
                }
                break;
            case ItemType.IT_RefreshMysticShop:
                IShop iShop = this.GetGameModule<IShop>();
                openLevel = iShop.GetMysticOpenLevel();
                if (this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
                {
                    this.ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_mysticShop, openLevel, LanguageMgr.languageData.mystic_shop_no_open_desc);
                }
                else
                {
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    // Instead of opening a view directly, this sets the lobby's shop query state
                    // and asks the server for mystic shop info; the shop is shown after that
                    // reply, not here.
                    GetController<LobbyMenuController>(GameViewTag.lobbyMenu).queryShopInfoState = LobbyMenuController.QueryShopInfoState.normal;
                    GetGameModule<IShop>().SendQueryShopBuyInfoRequest(ShopType.ST_Mystic);
                }
                break;
            case ItemType.IT_Dragon:
                ICultivation cultivationModule = this.GetGameModule<ICultivation>();
                openLevel = cultivationModule.GetOpenLevel();
                if (this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
                {
                    ShowNewLevelLimitTips(LanguageMgr.languageData.lobby_cultivation, openLevel, LanguageMgr.languageData.cultivation_no_open_desc);
                }
                else
                {
                    // Unlike the bag cases, these branches set no onCloseHandler, so the
                    // footStoneController is not shown again when they close.
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    SpiritualityController dragonController = GetController<SpiritualityController>(GameViewTag.spirituality);
                    dragonController.SetViewActive(true);
                }
                break;
            case ItemType.IT_AvoidWar:
                ISnatchTreasure iSnatchTreasure = GetGameModule<ISnatchTreasure>();
                openLevel = iSnatchTreasure.GetOpenLevel();
                if (this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
                {
                    //等级不足
                    ShowLevelLimitTips(LanguageMgr.languageData.BattleTypeName_SnatchTreasure, openLevel);
                }
                else
                {
                    this.CloseAllView(GameViewTag.lobbyMenu);
                    TreasureCarbonController endlessCarbonController = this.GetController<TreasureCarbonController>(GameViewTag.treasureCarbon);
                    endlessCarbonController.SetViewActive(true);
                }
                break;
            case ItemType.IT_PetMood:
            case ItemType.IT_PetCommon:
            case ItemType.IT_PetAdvancedStone:
                this.CloseAllView(GameViewTag.lobbyMenu);
                PetNestController petNestController = this.GetController<PetNestController>(GameViewTag.petNest);
                petNestController.SetViewActive(true);
                break;
			case ItemType.IT_IllExterminate:
				openLevel = this.GetGameModule<ILearnSkill>().GetLearnOpenLv();
				if(this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
				{
					ShowLevelLimitTips(LanguageMgr.languageData.BattleTypeName_LearnSkill,openLevel);
				}
				else
				{
					// The learn menu is set before ShowLearnSkill, and this case calls no
					// CloseAllView.
					LearnSkillCommon.learnMenu = LearnSkillMenu.e_IllExterminate;
					this.GetController<LobbyMenuController>(GameViewTag.lobbyMenu).ShowLearnSkill(LearnSkillMenu.e_Stroke);
				}
				break;
			case ItemType.IT_SkillBookBreak:
				openLevel = this.GetGameModule<ISkillBookBreak>().GetOpenLevel();
				if(this.GetGameModule<IUser>().mUserInfo.mLevel < openLevel)
				{
					ShowLevelLimitTips(LanguageMgr.languageData.SkillBookBreak_SkillBookBreak,openLevel);
				}
				else
				{
					CloseAllView(GameViewTag.lobbyMenu);
					SkillBookBreakController learnSkillController = GetController<SkillBookBreakController>(GameViewTag.skillBookBreak);
					learnSkillController.SetViewActive(true);
				}
				break;
        }
    }

    /// <summary>
    /// Message box tip: the title is the "level not enough" text, and the body has the module name
    /// in orange, the open-level caption, then the level number and level suffix in bold. For
    /// example, moduleName "X" with openLevel 20 puts "X", the caption and a bold "20" plus the
    /// suffix. Its single button closes the box.
    /// </summary>
    private void ShowLevelLimitTips(string moduleName, int openLevel)
    {
        this.MessageBox(LanguageMgr.languageData.lmtAct_level_unenough,
        string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#ea8d1a'>{0}</font> {2}<font size='24'><b>{1}{3}</b></font>",
        moduleName, openLevel, LanguageMgr.languageData.lmtAct_open_level_desc, LanguageMgr.languageData.lmtAct_level),
        CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }

    /// <summary>
    /// Building-style tip: the title holds the player caption, "Lv." with the open level, and the
    /// open caption followed by the building name; the body is the info text. Its one button closes
    /// the box.
    /// </summary>
    private void ShowNewLevelLimitTips(string buildName, int openLevel, string info)
    {
        string mtit = string.Format("<font name='UI/Font/FZDHTJW' size='25' color='#fffdbe'>{2}</font><font name='Arial' size='20'>Lv.{0}</font> <font name='UI/Font/FZDHTJW' size='25'>{3}{1}</font>", openLevel, buildName, LanguageMgr.languageData.lmtAct_player, LanguageMgr.languageData.lmtAct_open);
        this.MessageBox(mtit, string.Format("<font name='UI/Font/FZY3JW' color='#c3a591' size='25'>{0}</font>", info), CloseMessageBox, false, null, LanguageMgr.languageData.pveRewardBox_known);
    }
}
