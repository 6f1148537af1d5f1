using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The main actions of the growth screens that no other test drives, each on the running game
    // of GrowthScreensTests.OpenGame, its server answering from GrowthActions/data: the player (level
    // 35, the first stage open) leads with general 10 and holds generals 11, 12 and 13 (Guan Yu,
    // five stars), pets 31 (in the nest) and 32, equipment 41, magic weapon 51, fight spirits 61
    // and 62 and partner 121.
    public class GrowthActionsTests
    {
        public GrowthActionsTests()
        {
            EngineHost.Reset();
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
        }

        // The running game of GrowthScreensTests.OpenGame against this class's replies.
        static void InGame(System.Action<LobbyStateHandler, LogicMain> test)
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = GrowthScreensTests.OpenGame(server, out logic);
                test(state, logic);
            }, ServerTests.DataFolder("GrowthActions"));
        }

        static T Open<T>(LobbyStateHandler state, GameViewTag tag) where T : GameBaseController
        {
            return (T)state.controllerRegister.GetRegistController(tag);
        }

        static GameBaseController Tip()
        {
            return GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
        }

        static void Click(Component button)
        {
            UICamera.Notify(button.gameObject, "OnClick", null);
        }

        // The pet sale screen: a spare pet picked and the sell button send the sale, the pet is
        // gone and the tip tells the count sold.
        [Fact]
        public void PetSaleSellsPickedPet()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.petSale_income = "Sold {0} for {1}";
                SalePetBagController controller = Open<SalePetBagController>(state, GameViewTag.salePetBag);
                controller.SetViewActive(true);
                SalePetBagWindow view = controller.GameView<SalePetBagWindow>();
                GeneralBaseTallCardItem pet = ((DynamicSalePetBagItem)view.mContainer.mDynamicItems[0]).petBagItemPool.GetComponentsInChildren<GeneralBaseTallCardItem>(true)[0];

                Click(pet);
                Click(view.mSaleBtn);
                ServerTests.Pump(logic, () => Tip().IsActive());

                Assert.Null(logic.ModuleManager.GetModule<IPet>().GetPetById(32));
                Assert.StartsWith("Sold 1 for", Tip().GameView<MessageTipWindow>().innerText.text);
            });
        }

        // The pet mood screen on the nest's pet: the gift's button sends the food, the pet's mood
        // rises to the server's value and the tip tells the gain.
        [Fact]
        public void PetMoodGiftRaisesMood()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.petMood_Value = "Mood +{0}";
                Pet pet = logic.ModuleManager.GetModule<IPet>().GetPetById(31);
                PetMoodController controller = Open<PetMoodController>(state, GameViewTag.petMood);
                controller.CurPet = pet;
                controller.SetViewActive(true);
                PetMoodWindow view = controller.GameView<PetMoodWindow>();

                Click(view.GetComponentsInChildren<PetGiftItem>(true)[0].mGiftBtn);
                ServerTests.Pump(logic, () => Tip().IsActive());

                Assert.Equal(70, (int)pet.mMoodValue);
                Assert.Equal("Mood +20", Tip().GameView<MessageTipWindow>().innerText.text);
                Assert.StartsWith("70/", view.mMoodValueLabel.text);
            });
        }

        // The awake bag: a click on the awake equipment opens its detail, whose break button
        // opens the decompose screen; its button sends one piece, the count drops, the god soul
        // is the server's and the tip tells the soul gained; the detail comes back showing the
        // count left.
        [Fact]
        public void AwakeEquipDecomposedFromBag()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.cardAwake_decompose = "Soul +{0}";
                AwakeBagController bag = Open<AwakeBagController>(state, GameViewTag.cardAwakeBag);
                bag.SetViewActive(true);
                AwakeEquipDetailController detail = Open<AwakeEquipDetailController>(state, GameViewTag.cardAwakeEquipDetail);
                Click(bag.GameView<AwakeBagWindow>().GetComponentsInChildren<CardAwakeEquipItem>(true)[0]);
                Assert.True(detail.IsActive());
                AwakeEquipDecomposeController controller = Open<AwakeEquipDecomposeController>(state, GameViewTag.awakeEquipDecompose);

                Click(detail.GameView<AwakeEquipDetailWindow>().breakBt);
                Assert.True(controller.IsActive());
                Click(controller.GameView<AwakeEquipDecomposeWindow>().decomposeBt);
                ServerTests.Pump(logic, () => Tip().IsActive());

                Assert.Equal(2, (int)logic.ModuleManager.GetModule<IGeneralsAwake>().GetAwakeEquipByTemplateId(802).mCount);
                Assert.Equal(120, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mGodSoul);
                Assert.StartsWith("Soul +", Tip().GameView<MessageTipWindow>().innerText.text);
                Assert.True(detail.IsActive());
                Assert.Contains(">2</font>", detail.GameView<AwakeEquipDetailWindow>().propItemInfoItem.itemNameLabel.text);
            });
        }

        // The truce screen of the treasure snatching: paying in gold (confirmed in the morning
        // hours, when the game asks) sends the truce, the gold left is the server's and the
        // screen closes.
        [Fact]
        public void TreasureTrucePaidInGold()
        {
            InGame((state, logic) =>
            {
                TreasureCarbonRefuseController controller = Open<TreasureCarbonRefuseController>(state, GameViewTag.treasureCarbonRefuse);
                controller.SetViewActive(true);
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);

                Click(controller.GameView<TreasureCarbonRefuseWindow>().mDoMoneyBtn);
                if (box.IsActive())
                {
                    Click(box.GameView<ContainerConfirmBoxWindow>().confirmBt);
                }
                ServerTests.Pump(logic, () => !controller.IsActive());

                Assert.Equal(2980, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // The general sale screen: its by-star button opens the star picker, whose three-star item
        // and confirm hand that star back; the two generals of three stars, out of the formation,
        // are sold and gone, and the tip tells the count.
        [Fact]
        public void GeneralSaleSellsGeneralsPickedByStar()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.salegeneralBag_saleResultTip = "Sold{0}for{1}";
                SaleBagController controller = Open<SaleBagController>(state, GameViewTag.saleGeneral);
                controller.SetViewActive(true);
                SaleBagWindow view = controller.GameView<SaleBagWindow>();
                SelectCardByStarController picker = Open<SelectCardByStarController>(state, GameViewTag.selectByStar);

                Click(view.selectByStarBt);
                Assert.True(picker.IsActive());
                Click(picker.GameView<SelectCardByStarWindow>().GetComponentsInChildren<StarSelectItem>()[2]);
                Click(picker.GameView<SelectCardByStarWindow>().confirmBt);
                Assert.False(picker.IsActive());
                Click(view.confirmBt);
                ServerTests.Pump(logic, () => Tip().IsActive());

                Assert.Null(logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11));
                Assert.Null(logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(12));
                Assert.Contains("Sold <font name='Arial'>2</font>", Tip().GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(500100, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The star picker of the general sale screen: the three-star item, then select-all, then
        // the three-star item again leave the three-star generals unpicked.
        [Fact]
        public void GeneralSaleByStarDropsStarUnpickedAfterSelectAll()
        {
            InGame((state, logic) =>
            {
                SaleBagController controller = Open<SaleBagController>(state, GameViewTag.saleGeneral);
                controller.SetViewActive(true);
                SaleBagWindow view = controller.GameView<SaleBagWindow>();
                SelectCardByStarController picker = Open<SelectCardByStarController>(state, GameViewTag.selectByStar);

                Click(view.selectByStarBt);
                SelectCardByStarWindow stars = picker.GameView<SelectCardByStarWindow>();
                Click(stars.GetComponentsInChildren<StarSelectItem>()[2]);
                Click(stars.selectAllbt);
                Click(stars.GetComponentsInChildren<StarSelectItem>()[2]);
                Click(stars.confirmBt);

                Assert.Equal("0", view.selectNumLabel.text);
            });
        }

        // The spirit training screen: training once sends the request, the spirit the server
        // gives joins the player's and the tip names it.
        [Fact]
        public void SpiritTrainingGivesSpirit()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.spirituality_get_spir = "Got ";
                SpiritualityController controller = Open<SpiritualityController>(state, GameViewTag.spirituality);
                controller.SetViewActive(true);

                Click(controller.GameView<SpiritualityWindow>().oneHandleBt);
                ServerTests.Pump(logic, () => Tip().IsActive());

                FightSpirit spirit = logic.ModuleManager.GetModule<IFightSpirit>().GetFightSpiritById(63);
                Assert.Equal("Got " + spirit.mName, Tip().GameView<MessageTipWindow>().innerText.text);
                Assert.Equal(499000, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The partner's building, shown once the lobby's backdrop is dragged to its left part (where
        // the backdrop then rests), opens the partner training (CoupleTrain/data); its train button spends a training item,
        // and the partner's experience and the gain shown are the server's; closed, it keeps no handler.
        [Fact]
        public void PartnerTrainingFromTheLobbySpendsAnItem()
        {
            StartTests.Play(ServerTests.DataFolder("CoupleTrain"), () =>
            {
                StartTests.StartFromTheLoginScreen();
                LobbyMainWindow lobby = StartTests.RunUntilOpen<LobbyMainWindow>();
                GameObject partner = lobby.lobbyBuildingItems.Find(b => b.buildingType == ArtSharedDll.LobbyMainData.Building.yuanhu).gameObject;
                Assert.False(partner.activeInHierarchy);

                Host.Program.Drag(lobby.lobbyBuildingItems[0].gameObject, new Vector2(9000, 0));
                StartTests.RunUntil(() => partner.activeInHierarchy);
                Assert.InRange(lobby.scrollPos, 0.1f, lobby.showPos);
                StartTests.Click(partner);
                CoupleTrainWindow view = StartTests.RunUntilOpen<CoupleTrainWindow>();
                StartTests.Click(view.trainBt.gameObject);

                StartTests.RunUntil(() => view.aniProBar.expLable.text == "10/[88D52C]100[-]");
                Assert.Contains(">+10<", view.addExpTip.text);
                Assert.Equal(3, GameApp.Inst.ModuleMgr.GetModule<IItem>().GetItemListByType(ItemType.IT_CoupleTrain)[0].mCount);

                // Closed, the screen leaves no handler for a one-key training's answer.
                GameApp.Inst.StateMgr.GetCurrentState().controllerRegister.GetRegistController(GameViewTag.coupleTrain).SetViewActive(false);
                Assert.Null(GameApp.Inst.ModuleMgr.GetModule<ICouple>().mOnOneKeyTrainCb);
            });
        }

        // The pet dungeon as the lobby opens it (its challenges asked for first): the dungeon's
        // sweep button sends the sweep, the result opens on the server's rounds and the dungeon
        // shows the challenges left.
        [Fact]
        public void PetDungeonSweepOpensRounds()
        {
            InGame((state, logic) =>
            {
                IPetDuplicate dungeons = logic.ModuleManager.GetModule<IPetDuplicate>();
                int asked = -1;
                dungeons.mOnQueryPetDuplicateInfoCb = ret => asked = ret;
                dungeons.SendQueryPetDuplicateInfoRequest();
                ServerTests.Pump(logic, () => asked == 0);
                dungeons.mOnQueryPetDuplicateInfoCb = null;
                PetPveController controller = Open<PetPveController>(state, GameViewTag.petPve);
                controller.SetViewActive(true);
                PetPveWindow view = controller.GameView<PetPveWindow>();
                PetPveSweepResultController result = Open<PetPveSweepResultController>(state, GameViewTag.petPveSweep);
                Assert.Equal("2", view.challengeNumValue.text);

                Click(view.GetComponentsInChildren<PetPveItem>(true)[0].mutiFightBtn);
                ServerTests.Pump(logic, () => result.IsActive());

                Assert.Equal(2, result.mSweapInfos.Count);
                Assert.Equal("[ff0000]0[-]", view.challengeNumValue.text);
            });
        }

        // The pet wash screen's raise-limit button opens the confirm screen; its confirm sends the
        // raise, the pet's limit and the gold left are the server's, and the screen closes with
        // the success tip.
        [Fact]
        public void PetWashLimitRaisedFromWashScreen()
        {
            InGame((state, logic) =>
            {
                LanguageMgr.languageData.petWash_uplimitSucc = "Limit raised";
                Pet pet = logic.ModuleManager.GetModule<IPet>().GetPetById(31);
                PetWashAttriController wash = Open<PetWashAttriController>(state, GameViewTag.petWashAttri);
                wash.mSelectPet = pet;
                wash.SetViewActive(true);
                PetWashAttriUpLimitController controller = Open<PetWashAttriUpLimitController>(state, GameViewTag.petWashAttriUpLimit);

                Click(wash.GameView<PetWashAttriWindow>().upLimitBtn);
                Assert.True(controller.IsActive());
                Click(controller.GameView<PetWashAttriUpLimitWindow>().confirmBt);
                ServerTests.Pump(logic, () => Tip().IsActive());

                Assert.Equal(1, pet.mLimitNum);
                Assert.Equal(2900, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
                Assert.False(controller.IsActive());
                Assert.Equal("Limit raised", Tip().GameView<MessageTipWindow>().innerText.text);
            });
        }

        // The guard pet screen of a general guarded by pet 31: the unload button sends pet 0 for
        // the general, and after the reply the general has no pet and the screen closes.
        [Fact]
        public void GuardPetUnloadedFromGeneral()
        {
            InGame((state, logic) =>
            {
                GeneralsCard general = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(11);
                logic.ModuleManager.GetModule<IPet>().GetPetById(31).OnBePutOn(general);
                PetChangeHeroController controller = Open<PetChangeHeroController>(state, GameViewTag.petChangeHero);
                controller.mGeneralsCard = general;
                controller.SetViewActive(true);

                Click(controller.GameView<PetChangeHeroWindow>().petUnloadBtn);
                ServerTests.Pump(logic, () => !controller.IsActive());

                Assert.Equal(0, general.mPetId);
            });
        }

        // The recruit screen's high draw opens the draw picker; its ten-draw sends the draw and
        // the many-result screen opens on the drawn generals; its draw-ten-again button, once the
        // cards have turned, sends the draw once more.
        [Fact]
        public void TenDrawFromPickerAndDrawnAgain()
        {
            InGame((state, logic) =>
            {
                IRefreshGeneral draws = logic.ModuleManager.GetModule<IRefreshGeneral>();
                int answers = 0;
                draws.mOnRefreshGeneralCB += (ret, type, drawn, silver) => answers++;
                RefreshGeneralController recruit = Open<RefreshGeneralController>(state, GameViewTag.refreshGeneral);
                recruit.SetViewActive(true);
                RefreshGeneralSelectController picker = Open<RefreshGeneralSelectController>(state, GameViewTag.refreshGeneralSelect);
                RefreshGeneralMultResultController result = Open<RefreshGeneralMultResultController>(state, GameViewTag.refreshGeneralMultResult);

                Click(recruit.GameView<RefreshGeneralWindow>().itemPool.GetComponentsInChildren<RefreshGeneralItem>(true)[2]);
                Assert.True(picker.IsActive());
                Click(picker.GameView<RefreshGeneralSelectWindow>().GetComponentsInChildren<RefreshGeneralSelectItem>(true)[1]);
                ServerTests.Pump(logic, () => result.IsActive());

                Assert.False(picker.IsActive());
                Assert.Equal(new[] { 501, 502 }, result.draws.ConvertAll(d => d.mId).ToArray());
                Assert.NotNull(logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(502));
                Assert.Equal(3000, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
                // The end event of each card's turning clip, in turn, as the engine sends it.
                foreach (MultCardItem card in result.GameView<RefreshGeneralMultResultWindow>().GetComponentsInChildren<MultCardItem>())
                {
                    card.gameObject.SendMessage("OnAnimationPlayToEnd", null, SendMessageOptions.DontRequireReceiver);
                }
                UIButton again = result.GameView<RefreshGeneralMultResultWindow>().refreshGeneral10Btn;
                Assert.True(again.isEnabled);
                Click(again);
                ServerTests.Pump(logic, () => answers == 2);
            });
        }

        // The general info of the lead general (10): its empty god weapon slot opens the magic
        // weapon picker; its take-on button hands weapon 51 back, which is sent as the general's
        // new weapon and worn after the reply.
        [Fact]
        public void MagicWeaponPickedForGeneralSlot()
        {
            InGame((state, logic) =>
            {
                GeneralsCard general = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(10);
                BagCardInfoController info = Open<BagCardInfoController>(state, GameViewTag.bagCardInfo);
                info.SetShowCardList(general, new ArrayList { general });
                info.SetViewActive(true);
                SelectMagicWeaponController picker = Open<SelectMagicWeaponController>(state, GameViewTag.selectMagicWeapon);

                Click(Array.Find(info.GameView<BagCardInfoWindow>().GetComponentsInChildren<GeneralEquipBlockItem>(true), i => i.posType == GeneralsEquipPosType.GEPT_MagicWeapon_God));
                Assert.True(picker.IsActive());
                Click(picker.GameView<MagicWeaponListWindow>().mweaponInfoItem.takeOnButton);
                ServerTests.Pump(logic, () => general.GetEquip(GeneralsEquipPosType.GEPT_MagicWeapon_God) != null);

                Assert.Equal(51, general.GetEquip(GeneralsEquipPosType.GEPT_MagicWeapon_God).mId);
                Assert.True(info.IsActive());
            });
        }

        // The weapon's check screen as the magic weapon bag opens it: its go-to button asks for the
        // weapon dungeons, and the dungeon screen opens on the reply with the challenges left; a
        // click on the first dungeon there opens the dungeon's screen.
        [Fact]
        public void WeaponCheckGoesToDungeons()
        {
            InGame((state, logic) =>
            {
                WeaponCarbonItemController controller = Open<WeaponCarbonItemController>(state, GameViewTag.checkMagWeaponInfo);
                controller.magTmp = logic.ModuleManager.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(1001);
                controller.SetViewActive(true);
                WeaponCarbonController carbon = Open<WeaponCarbonController>(state, GameViewTag.weaponCarbon);

                WeaponCarbonInfoController dungeon = Open<WeaponCarbonInfoController>(state, GameViewTag.weaponCarbonInfo);

                Click(controller.GameView<WeaponCarbonItemWindow>().goToBtn);
                ServerTests.Pump(logic, () => carbon.IsActive());

                Assert.False(controller.IsActive());
                Assert.Equal("4", carbon.GameView<WeaponCarbonWindow>().ChallengeNumValue.text);
                Click(carbon.GameView<WeaponCarbonWindow>().GetComponentsInChildren<WeaponCarbonItem>(true)[0]);
                Assert.True(dungeon.IsActive());
            });
        }

        // The strengthen screen's feed hole opens the feed picker; general 12 picked there comes
        // back on confirm, and the strengthen button sends it as the feed: the general's new
        // level shows and the eaten one is gone.
        [Fact]
        public void FeedPickedInPickerIsEaten()
        {
            InGame((state, logic) =>
            {
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                GeneralsCard card = generals.GetGeneralById(11);
                GeneralReforceController controller = Open<GeneralReforceController>(state, GameViewTag.generalReforce);
                controller.SetShowCardList(card, new ArrayList { card });
                controller.SetViewActive(true);
                ReforceGeneralCardItem item = Array.Find(controller.GameView<GeneralReforceWindow>().dyscomp.GetComponentsInChildren<ReforceGeneralCardItem>(true), i => i.pageIndex == 0);
                SelectGeneralExpController picker = Open<SelectGeneralExpController>(state, GameViewTag.selectGeneralExp);

                Click(item.GetComponentsInChildren<SelectGeneralHoleItem>(true)[0]);
                Assert.True(picker.IsActive());
                SelectGeneralExpWindow pickerView = picker.GameView<SelectGeneralExpWindow>();
                Click(Array.Find(pickerView.GetComponentsInChildren<GeneralBaseTallCardItem>(true), i => i.card is GeneralsCard && ((GeneralsCard)i.card).mId == 12));
                Click(pickerView.confirmBt);
                Assert.True(controller.IsActive());
                item = Array.Find(controller.GameView<GeneralReforceWindow>().dyscomp.GetComponentsInChildren<ReforceGeneralCardItem>(true), i => i.pageIndex == 0);
                Click(item.reforceOneBt);
                ServerTests.Pump(logic, () => card.mLevel == 10);

                Assert.Null(generals.GetGeneralById(12));
                Assert.Equal("10", item.cardExpPreviewItem.levelItem.GetComponent<UILabel>().text);
            });
        }

        // The general info's fight spirit tab: its first slot opens the spirit picker on the
        // spirits the general may wear; spirit 61 picked there and its use button hand it back,
        // which is sent for the slot and worn after the reply.
        [Fact]
        public void FightSpiritPickedForGeneralSlot()
        {
            InGame((state, logic) =>
            {
                GeneralsCard general = logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(10);
                BagCardInfoController info = Open<BagCardInfoController>(state, GameViewTag.bagCardInfo);
                info.SetShowCardList(general, new ArrayList { general });
                info.SetViewActive(true);
                SelectFightSpiritController picker = Open<SelectFightSpiritController>(state, GameViewTag.selectFightSpirit);
                // The page's fight spirit tab, once its panel has slid in.
                GeneralCardInfoItem page = Array.Find(info.GameView<BagCardInfoWindow>().GetComponentsInChildren<GeneralCardInfoItem>(true), i => i.pageIndex == 0);
                Click(page.selectBtMenus.selectItems[2]);
                GeneralFightSpiritBlockItem slot = null;
                ServerTests.Pump(logic, () => (slot = Array.Find(page.GetComponentsInChildren<GeneralFightSpiritBlockItem>(true), i => i.posType == GeneralsEquipPosType.GEPT_FightSpirit1)) != null);

                Click(slot);
                Assert.True(picker.IsActive());
                SelectFightSpiritWindow pickerView = picker.GameView<SelectFightSpiritWindow>();
                Click(Array.Find(pickerView.GetComponentsInChildren<GeneralBaseTallCardItem>(true), i => i.card is FightSpirit && ((FightSpirit)i.card).mId == 61));
                Click(pickerView.leftDetail.upgradeBt);
                ServerTests.Pump(logic, () => general.GetEquip(GeneralsEquipPosType.GEPT_FightSpirit1) != null);

                Assert.Equal(61, general.GetEquip(GeneralsEquipPosType.GEPT_FightSpirit1).mId);
            });
        }

        // The famous general screen's dictionary button opens the dictionary (the screen is
        // then hidden here, to see it reopen); a click on the famous general on his race's tab
        // opens the famous general screen on him and closes the dictionary.
        [Fact]
        public void FamousDictionaryOpensClickedGeneral()
        {
            InGame((state, logic) =>
            {
                IFamousGeneral famous = logic.ModuleManager.GetModule<IFamousGeneral>();
                FamousGeneralOperateController operate = Open<FamousGeneralOperateController>(state, GameViewTag.famousGeneralOperate);
                operate.SetFamousData(famous.mFamousGeneralList[0], famous.mFamousGeneralList);
                operate.SetViewActive(true);
                FamousGeneralDictionaryController controller = Open<FamousGeneralDictionaryController>(state, GameViewTag.famousGeneralDictionary);

                Click(operate.GameView<FamousGeneralOperateWindow>().dictionaryBtn);
                Assert.True(controller.IsActive());
                operate.SetViewActive(false);
                // Each race's tab shows its famous generals; the monster tab Guan Yu.
                FamousGeneralDictionaryWindow dictionary = controller.GameView<FamousGeneralDictionaryWindow>();
                for (int race = 0; race < 3; race++)
                {
                    Click(dictionary.selectBtMenus.selectItems[race]);
                    Assert.NotEmpty(dictionary.GetComponentsInChildren<FamousGeneralCardItem>());
                }
                Click(dictionary.GetComponentsInChildren<FamousGeneralCardItem>()[0]);

                Assert.True(operate.IsActive());
                Assert.False(controller.IsActive());
            });
        }

        // The recruit screen's preview button opens the draws' generals; a click on one opens the
        // general's info on him.
        [Fact]
        public void RecruitPreviewOpensGeneralInfo()
        {
            InGame((state, logic) =>
            {
                RefreshGeneralController recruit = Open<RefreshGeneralController>(state, GameViewTag.refreshGeneral);
                recruit.SetViewActive(true);
                RefreshGeneralPreviewController controller = Open<RefreshGeneralPreviewController>(state, GameViewTag.refreshGeneralPreview);
                GeneralNormalInfoController info = Open<GeneralNormalInfoController>(state, GameViewTag.generalNormalInfo);

                Click(recruit.GameView<RefreshGeneralWindow>().previewButton);
                Assert.True(controller.IsActive());
                Click(controller.GameView<RefreshGeneralPreviewWindow>().GetComponentsInChildren<RefreshGeneralCardItem>(true)[0]);

                Assert.True(info.IsActive());
                Assert.Contains(Array.ConvertAll(info.GameView<GeneralNormalInfoWindow>().GetComponentsInChildren<UILabel>(true), l => l.text), t => t.Contains("赵云"));
            });
        }

        // The reward screen of a battle, a general among the rewards: a click on the general's
        // head goes through the card logic, which opens the general's info on him.
        [Fact]
        public void RewardHeadOpensGeneralInfo()
        {
            InGame((state, logic) =>
            {
                ResourceRewardInfo general = new ResourceRewardInfo();
                general.mResourceType = ResourceType.RT_General;
                general.mId = 501;
                general.mTemplateId = 101;
                general.mCount = 1;
                SkyTreasureRewardController controller = Open<SkyTreasureRewardController>(state, GameViewTag.skyTreasureReward);
                controller.rewardList = new List<ResourceRewardInfo> { general };
                controller.SetViewActive(true);
                GeneralNormalInfoController info = Open<GeneralNormalInfoController>(state, GameViewTag.generalNormalInfo);

                Click(controller.GameView<SkyTreasureRewardWindow>().GetComponentsInChildren<GameSmallHeadItem>(true)[0]);

                Assert.True(info.IsActive());
                Assert.Contains(Array.ConvertAll(info.GameView<GeneralNormalInfoWindow>().GetComponentsInChildren<UILabel>(true), l => l.text), t => t.Contains("赵云"));
            });
        }

        // The treasure's info as the card map opens it, with the snatching among its sources: the
        // sources button opens the treasure's sources, whose snatching entry asks for the
        // fragments and opens the snatching screen on the reply.
        [Fact]
        public void TreasureSourceGoesToSnatching()
        {
            InGame((state, logic) =>
            {
                TreasureInfoController info = Open<TreasureInfoController>(state, GameViewTag.treasureInfo);
                info.SetViewData(logic.ModuleManager.GetModule<ITreasure>().GetTreasureTemplate(1201), true, new List<PveJumpInfo>(), new List<int> { (int)SystemJumpType.SJT_Snatch });
                info.SetViewActive(true);
                TreasureFallInfoController controller = Open<TreasureFallInfoController>(state, GameViewTag.treasureFallInfo);
                TreasureCarbonController carbon = Open<TreasureCarbonController>(state, GameViewTag.treasureCarbon);

                Click(info.GameView<TreasureInfoWindow>().fallInfoBtn);
                Assert.True(controller.IsActive());
                Click(controller.GameView<TreasureFallInfoWindow>().GetComponentsInChildren<PveFallTranItem>(true)[0].goBtn);
                ServerTests.Pump(logic, () => carbon.IsActive());

                Assert.False(controller.IsActive());
                Assert.Equal("孙子兵法", carbon.GameView<TreasureCarbonWindow>().mTreasureNameLabel.text);
            });
        }

        // A magic weapon's sources as the card map opens them, the weapon dungeons among them:
        // the entry asks for the dungeons and the dungeon screen opens with the challenges left.
        [Fact]
        public void MagicWeaponSourceGoesToDungeons()
        {
            InGame((state, logic) =>
            {
                MagicWeaponFallInfoController controller = Open<MagicWeaponFallInfoController>(state, GameViewTag.magicWeaponFallInfo);
                controller.SetShowList(logic.ModuleManager.GetModule<IMagicWeapon>().GetMagicWeaponTemplate(1001), new List<PveJumpInfo>(), new List<int> { (int)SystemJumpType.SJT_MagicWeaponDuplicate });
                controller.SetViewActive(true);
                WeaponCarbonController carbon = Open<WeaponCarbonController>(state, GameViewTag.weaponCarbon);

                Click(controller.GameView<MagicWeaponFallInfoWindow>().GetComponentsInChildren<PveFallTranItem>(true)[0].goBtn);
                ServerTests.Pump(logic, () => carbon.IsActive());

                Assert.False(controller.IsActive());
                Assert.Equal("4", carbon.GameView<WeaponCarbonWindow>().ChallengeNumValue.text);
            });
        }

        // An equipment's sources as the equipment bag opens them, the recruiting among them: the
        // entry asks for the draws and the recruit screen opens on the reply.
        [Fact]
        public void EquipSourceGoesToRecruiting()
        {
            InGame((state, logic) =>
            {
                EquipFallInfoController controller = Open<EquipFallInfoController>(state, GameViewTag.equipFallInfo);
                controller.SetShowList(EquipCardUtil.CreateEquipCard(logic.ModuleManager.GetModule<IEquip>().GetEquipById(41)), new List<PveJumpInfo>(), new List<int> { (int)SystemJumpType.SJT_RefreshGeneral });
                controller.SetViewActive(true);
                RefreshGeneralController recruit = Open<RefreshGeneralController>(state, GameViewTag.refreshGeneral);

                Click(controller.GameView<EquipFallInfoWindow>().GetComponentsInChildren<PveFallTranItem>(true)[0].goBtn);
                ServerTests.Pump(logic, () => recruit.IsActive());

                Assert.False(controller.IsActive());
            });
        }

        // A general's sources as the bag opens them, the first stage (open) among them: the
        // stage's entry opens the stage screen, no request needed.
        [Fact]
        public void GeneralSourceOpensStage()
        {
            InGame((state, logic) =>
            {
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                GeneralsTemplate template = generals.GetGeneralsTemplate(101);
                PveSection section = logic.ModuleManager.GetModule<IPve>().mPveSections[0];
                PveJumpInfo stage = new PveJumpInfo();
                stage.mSectionId = section.mSectionId;
                stage.mNpcId = section.FirstNpc().mNpcId;
                CardLogicController cards = (CardLogicController)GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.cardLogic);
                GeneralFallInfoController controller = Open<GeneralFallInfoController>(state, GameViewTag.generalFallInfo);
                controller.SetShowList(cards.CreatGeneralsCardVO(template, generals.GetGeneralsTemplateMaxLevel(template), -1, template.mComposeCount, 0), new List<PveJumpInfo> { stage }, new List<int>());
                controller.SetViewActive(true);
                PVEStationController station = Open<PVEStationController>(state, GameViewTag.pveStation);

                Click(controller.GameView<GeneralFallInfoWindow>().GetComponentsInChildren<PveFallTranItem>(true)[0].goBtn);

                Assert.True(station.IsActive());
            });
        }

        // The partner screen as the formation opens it: a click on a general in its list sends
        // the new partners, the general stands among them after the reply and its head shows in
        // its slot, also when the screen is opened again.
        [Fact]
        public void PartnerPutsClickedGeneralIn()
        {
            InGame((state, logic) =>
            {
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                PartnerController controller = Open<PartnerController>(state, GameViewTag.partner);
                controller.SetViewActive(true);
                PartnerWindow view = controller.GameView<PartnerWindow>();
                SelectHandlerGeneralItem item = ((FormationDynamicSelectItem)view.dynamicComp.mDynamicItems[0]).selectHandlerItemPool.GetComponentsInChildren<SelectHandlerGeneralItem>(true)[0];

                Click(item);
                ServerTests.Pump(logic, () => generals.GetGenerals().Exists(c => c.mPartnerIndex >= 0));
                controller.SetViewActive(false);
                controller.SetViewActive(true);
                PartnerGeneralBlockItem slot = Array.Find(view.GetComponentsInChildren<PartnerGeneralBlockItem>(), b => b.partnerItemState == PartnerGeneralBlockItem.PartnerItemState.full);
                Assert.NotNull(slot.GetComponentInChildren<GeneralCardHeadItem>());
            });
        }

        // The smelting furnace's empty cell opens the material picker on the generals; Guan Yu (13)
        // picked there comes back on confirm, the smelt button (confirmed, he being of five stars)
        // sends it, and after the furnace's effect the reward screen opens and the general is gone.
        [Fact]
        public void SmeltingMaterialPickedInPicker()
        {
            InGame((state, logic) =>
            {
                SmeltingFurnaceController controller = Open<SmeltingFurnaceController>(state, GameViewTag.smeltingFurnace);
                controller.SetViewActive(true);
                SelectMaterialController picker = Open<SelectMaterialController>(state, GameViewTag.selectMaterial);
                GameBaseController reward = Open<GameBaseController>(state, GameViewTag.treasureReward);

                Click(controller.GameView<SmeltingFurnaceWindow>().GetComponentsInChildren<SmeltingItemSub>(true)[0]);
                Assert.True(picker.IsActive());
                SelectMaterialWindow pickerView = picker.GameView<SelectMaterialWindow>();
                Click(Array.Find(pickerView.GetComponentsInChildren<GeneralBaseTallCardItem>(true), i => i.card is GeneralsCard && ((GeneralsCard)i.card).mId == 13));
                Click(pickerView.confirmBt);
                Assert.True(controller.IsActive());
                Click(controller.GameView<SmeltingFurnaceWindow>().doBtn);
                GameBaseController box = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.containerConfirmBox);
                Click(box.GameView<ContainerConfirmBoxWindow>().confirmBt);
                ServerTests.Pump(logic, () => reward.IsActive());

                Assert.Null(logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(13));
            });
        }

        // The new player's cutscene, opened as the game opens it after the avatar is chosen: it
        // goes straight on (as its skip button does) to the guide's battle, the game switching to
        // the battle's loading state on the guide match.
        [Fact]
        public void AvatarCutsceneGoesToGuideBattle()
        {
            InGame((state, logic) =>
            {
                Dictionary<GameStateType, string> scenes = (Dictionary<GameStateType, string>)typeof(GameStateManager)
                    .GetField("_stateSceneMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameApp.Inst.StateMgr);
                scenes[GameStateType.Loading] = "GrowthActionsBattle";
                typeof(GameApp).GetProperty("DefaultSkillFxMgr").SetValue(GameApp.Inst,
                    new ArtSharedDll.SkillSystemResourcePool(new ClientSkillSystemResoucesLoader(), ArtSharedDll.SkillSystemResourcePool.EStratigy.LessMemory));
                // A new player's guide, at its start.
                logic.ModuleManager.GetModule<IUser>().mUserInfo.mGuidStep = 0;
                ChooseAvatarCutsceneController controller = Open<ChooseAvatarCutsceneController>(state, GameViewTag.ChooseAvatarCutscene);

                controller.SetViewActive(true);
                ServerTests.Pump(() =>
                {
                    if (GameApp.Inst.StateMgr.GetCurrentState() is LoadingStateHandler)
                    {
                        return true;
                    }
                    logic.Update();
                    return false;
                });

                Assert.Equal(MatchType.MT_GuideShow, ((MatchStateParam)GameApp.Inst.StateMgr.GetCurrentState().GetParam()).mType);
            });
        }

        // The training result as the training screen opens it on the spirits got: a click on a
        // spirit opens the spirit's info on it.
        [Fact]
        public void TrainingResultOpensSpiritInfo()
        {
            InGame((state, logic) =>
            {
                FightSpirit spirit = logic.ModuleManager.GetModule<IFightSpirit>().GetFightSpiritById(61);
                SpiritualityResultController controller = Open<SpiritualityResultController>(state, GameViewTag.SpiritualityResult);
                controller.PracticeCount = 10;
                controller.Rewards = new List<FightSpirit> { spirit };
                controller.SetViewActive(true);
                FightSpiritInfoController info = Open<FightSpiritInfoController>(state, GameViewTag.fightSpiritInfo);

                Click(controller.GameView<SpiritualityResultWindow>().GetComponentsInChildren<SpiritualityResultItem>(true)[0]);

                Assert.True(info.IsActive());
                Assert.Contains(Array.ConvertAll(info.GameView<FightSpiritInfoWindow>().GetComponentsInChildren<UILabel>(true), l => l.text), t => t.Contains(spirit.mName));
            });
        }

        // The training screen's help button opens the drop preview; a click on a spirit there
        // opens the spirit's info.
        [Fact]
        public void TrainingPreviewOpensSpiritInfo()
        {
            InGame((state, logic) =>
            {
                SpiritualityController training = Open<SpiritualityController>(state, GameViewTag.spirituality);
                training.SetViewActive(true);
                SpiritualityGainPreviewController controller = Open<SpiritualityGainPreviewController>(state, GameViewTag.SpiritualityGainPreview);
                FightSpiritInfoController info = Open<FightSpiritInfoController>(state, GameViewTag.fightSpiritInfo);

                Click(training.GameView<SpiritualityWindow>().helpBt);
                Assert.True(controller.IsActive());
                Click(controller.GameView<SpiritualityGainPreviewWindow>().GetComponentsInChildren<FightSpiritItem>(true)[0]);

                Assert.True(info.IsActive());
            });
        }
    }
}
