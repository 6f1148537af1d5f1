// The lobby's buildings, from the start as a player runs it (StartTests.Play) on the shipped
// resources, against the stand-in server answering from LobbyBuildings/data: a level 50 player.
using UnityEngine;
using Xunit;
using Building = ArtSharedDll.LobbyMainData.Building;

namespace Game.Tests
{
    public class LobbyBuildingsTests
    {
        // The player, logged in at VIP 3, is in the lobby. The guild building, for a player without
        // a guild, opens the guild list; its create button opens the editor, whose confirm does
        // nothing while the name is empty, and sends the name typed: the guild's main screen opens
        // on the guild the server made, and its hall building shows the hall with the server's
        // construction value; back from the hall, the main screen shows that value too.
        [Fact]
        public void GuildBuildingCreatesAGuild()
        {
            InLobby(lobby =>
            {
                Assert.Equal("3", lobby.vipLevelLabel.text);
                ClickBuilding(lobby, Building.zongmen);
                StartTests.Click(StartTests.RunUntilOpen<FactionListWindow>().btnCreate.gameObject);
                FactionInfoEditorWindow editor = StartTests.RunUntilOpen<FactionInfoEditorWindow>();

                StartTests.Click(editor.btnConfirm.gameObject);
                Assert.True(editor.gameObject.activeInHierarchy);
                editor.nameInput.value = "Azure Peak";
                StartTests.Click(editor.btnConfirm.gameObject);

                FactionMainWindow main = StartTests.RunUntilOpen<FactionMainWindow>();
                Assert.Equal("Azure Peak", main.factionName.text);
                StartTests.Click(main.factionBuildingItems.Find(b => b.buildingType == ArtSharedDll.FactioMainData.Building.zongmenDaDian).gameObject);
                Assert.Equal("50", StartTests.RunUntilOpen<FactionHallWindow>().hallPanel.factionConstructLabel.text);
                Assert.Equal("0", main.factionConstructValue.text);

                StartTests.Click(StartTests.RunUntilOpen<LobbyMenuUI>().backBt.gameObject);
                StartTests.RunUntil(() => Object.FindObjectOfType<FactionMainWindow>().factionConstructValue.text == "50");
            });
        }

        // One training pays the silver and tips the spirit won, which joins the won list; ten at
        // once (the server's second answer: ten spirits) open the result on the spirits won, and
        // the list shows them too.
        [Fact]
        public void SpiritBuildingTrainsOneThenTen()
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, Building.lingxiu);
                SpiritualityWindow view = StartTests.RunUntilOpen<SpiritualityWindow>();
                StartTests.Click(view.oneHandleBt.gameObject);
                Assert.Equal("获得斗魂：破军魂", StartTests.RunUntilOpen<MessageTipWindow>().innerText.text);
                Assert.Equal(99000, (int)GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mMoney);
                StartTests.RunUntil(() => view.dsContainer.GetComponentsInChildren<SpiritualityGetItem>().Length == 1);

                StartTests.Click(view.tenHandleBt.gameObject);

                SpiritualityResultWindow result = StartTests.RunUntilOpen<SpiritualityResultWindow>();
                Assert.Equal(10, result.GetComponentsInChildren<SpiritualityResultItem>().Length);
                Assert.Equal(10, view.dsContainer.GetComponentsInChildren<SpiritualityGetItem>().Length);
            });
        }

        // The astrology building opens on the day's four targets, signs of the table; a draw
        // shows the signs drawn, and those among the targets are to be picked.
        [Fact]
        public void AstrologyBuildingDrawsSigns()
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, Building.zhanxin);
                AstrologyWindow view = StartTests.RunUntilOpen<AstrologyWindow>();
                StartTests.RunUntil(() => view.targetItems[3].iconSprite.spriteName == "tianquan");

                StartTests.Click(view.astrologyBtn.gameObject);

                StartTests.RunUntil(() => view.refreshResultLabel.text == LanguageMgr.languageData.Astrology_clickSelect);
                Assert.Equal(new[] { "yuheng", "tianxuan", "yuheng", "tianshu", "yuheng" }, System.Array.ConvertAll(view.selectItems, s => s.iconSprite.spriteName));
            });
        }

        // The furnace building's equipment tab adds the spare equipment, and its smelt button
        // sends it: after the furnace's effect the reward shows the server's silver.
        [Fact]
        public void FurnaceBuildingSmeltsEquipment()
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, Building.lianhualu);
                SmeltingFurnaceWindow view = StartTests.RunUntilOpen<SmeltingFurnaceWindow>();

                StartTests.Click(view.menuBatchComp.selectItems[1].gameObject);
                StartTests.Click(view.doBtn.gameObject);

                Assert.Equal("800", StartTests.RunUntilOpen<TreasureRewardWindow>().GetComponentInChildren<GameSmallHeadItem>().numLabel.text);
                Assert.Null(GameApp.Inst.ModuleMgr.GetModule<IEquip>().GetEquipById(41));
            });
        }

        // The mystery shop building lists the server's goods and shows only the free refresh panel;
        // the free refresh replaces them with the refreshed ones. The free ones used, only the gold
        // panel shows what is left of VIP 3's eight, and, the answer having left 10 gold, the next
        // is refused for want of gold.
        [Fact]
        public void MysteryShopBuildingRefreshesGoods()
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, Building.shenmishangdian);
                MysteryShopWindow view = StartTests.RunUntilOpen<MysteryShopWindow>();
                StartTests.RunUntil(() => view.GetComponentInChildren<GeneralShopItem>() != null);
                Assert.False(view.moneyFreshBt.gameObject.activeInHierarchy || view.tokenFreshBt.gameObject.activeInHierarchy);

                StartTests.Click(view.freeFreshBt.gameObject);

                StartTests.RunUntil(() => view.GetComponentInChildren<GeneralShopItem>().nameLabel.text == "洗练石");
                Assert.False(view.freeFreshBt.gameObject.activeInHierarchy || view.tokenFreshBt.gameObject.activeInHierarchy);
                Assert.Contains(">7</font><font name='Arial' color='#1fff34'>/8</font>", view.moneyFreshNumLabel.text);
                StartTests.Click(view.moneyFreshBt.gameObject);
                Assert.Equal("你的金币不足了哦~", StartTests.RunUntilOpen<MessageTipWindow>().innerText.text);
            });
        }

        // The VIP head opens the VIP screen of the VIP 3 player on the page of its level, one
        // page for each level up to it.
        [Fact]
        public void VipScreenOpensOnThePlayersLevel()
        {
            InLobby(lobby =>
            {
                StartTests.Click(lobby.vipHeadBtn.gameObject);
                UIPageControlComp pages = StartTests.RunUntilOpen<VipWindow>().scrollContainer.GetComponent<UIPageControlComp>();

                Assert.Equal(4, pages.pageCount);
                Assert.Equal(3, pages.pageCurIndex);
                Assert.Equal(3, ((VipContentVO)pages.GetPageData(3)[0]).curLevel);
            });
        }

        // The activity dungeons' money tree is shaken for the server's silver; with no shake left
        // it offers to buy one for gold, out of VIP 3's four a day.
        [Fact]
        public void MoneyTreeOffersItsBuy()
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, Building.huodongfuben);
                ActivityPVEItem tree = StartTests.RunUntilOpen<ActivityPVEItem>();
                StartTests.Click(tree.gameObject);
                MoneyTreeSummaryWindow summary = StartTests.RunUntilOpen<MoneyTreeSummaryWindow>();
                Assert.Equal("+1000", summary.sliverLabel.text);
                StartTests.Click(summary.backBtn.gameObject);

                StartTests.Click(tree.gameObject);
                Assert.Contains("(你是Vip3, 今日可购买4/4次)", StartTests.RunUntilOpen<ContainerConfirmBoxWindow>().contentLabel.text);
            });
        }

        // The pet nest, activity dungeon, catastrophe, astrology and famous general buildings open
        // their screens.
        [Theory]
        [InlineData(Building.tianmoge, typeof(PetNestWindow))]
        [InlineData(Building.huodongfuben, typeof(ActivityPVEWindow))]
        [InlineData(Building.dujie, typeof(DisasterWindow))]
        [InlineData(Building.zhanxin, typeof(AstrologyWindow))]
        [InlineData(Building.juxiantai, typeof(FamousGeneralOperateWindow))]
        public void BuildingOpensItsScreen(Building building, System.Type screen)
        {
            InLobby(lobby =>
            {
                ClickBuilding(lobby, building);
                StartTests.RunUntil(() => Object.FindObjectOfType(screen) != null);
            });
        }

        static void InLobby(System.Action<LobbyMainWindow> play)
        {
            StartTests.Play(ServerTests.DataFolder("LobbyBuildings"), () =>
            {
                StartTests.StartFromTheLoginScreen();
                play(StartTests.RunUntilOpen<LobbyMainWindow>());
            });
        }

        // A tap on the building's marker: the press lights the outline effect of the backdrop's
        // camera, the release puts it out, and the click goes to the building's handler.
        static void ClickBuilding(LobbyMainWindow lobby, Building building)
        {
            BuildingOutLinePostEffect outline = Object.FindObjectOfType<AssetSpawner>()._mainCamera.GetComponent<BuildingOutLinePostEffect>();
            GameObject marker = lobby.lobbyBuildingItems.Find(b => b.buildingType == building).gameObject;
            UICamera.Notify(marker, "OnPress", true);
            Assert.True(outline.enabled);
            StartTests.Click(marker);
            Assert.False(outline.enabled);
        }
    }
}
