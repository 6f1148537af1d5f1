using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Screens part 2, each loaded from its prefab under 002_message/Resources as its UILoaderXml
    // entry names it.
    public class Screens2Tests
    {
        public Screens2Tests()
        {
            EngineHost.Reset();
            LanguageData texts = ScriptableObject.CreateInstance<LanguageData>();
            texts.selectByStar_Title = "{0} by star";
            texts.selectByStar_Tip = "{0} {1}";
            texts.treasureCarbon_useFreeItem = "Truce for {0} gold";
            texts.treasureCarbon_nowItemNum = "Truce tokens: {0}";
            LanguageMgr.languageData = texts;
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // Select-all marks every star level, tells the caller, and swaps itself for clear-all.
        [Fact]
        public void SelectByStarSelectAllMarksEveryStar()
        {
            SelectCardByStarWindow view = OpenView<SelectCardByStarWindow>("UI/Prefab/SelectCardByStarWindow");
            StarSelectItem[] stars = new StarSelectItem[4];
            for (int i = 0; i < stars.Length; i++)
            {
                GameObject child = new GameObject("star" + (i + 1));
                child.transform.parent = view.transform;
                stars[i] = child.AddComponent<StarSelectItem>();
            }
            bool? all = null;
            view.onSelectOrCancleAllHanlder = select => all = select;
            view.SetData("generals", "Sell");

            UICamera.Notify(view.selectAllbt.gameObject, "OnClick", null);

            Assert.True(all);
            foreach (StarSelectItem star in stars)
            {
                Assert.Equal(UISelectItem.State.selected, star.state);
            }
            Assert.True(view.cancleAllBt.gameObject.activeSelf);
            Assert.False(view.selectAllbt.gameObject.activeSelf);
            Assert.Equal("Sell by star", view.titleLabel.text);
        }

        // The truce window shows its price and the tokens held, and counts down to the snatch.
        [Fact]
        public void TreasureRefuseShowsPriceTokensAndCountdown()
        {
            TreasureCarbonRefuseWindow view = OpenView<TreasureCarbonRefuseWindow>("UI/Prefab/TreasureCarbonRefuseWindow");
            view.SetData(TimeUtil.GetNowUnixTicks() + 3 * 24 * 3600, 2, 50);

            Assert.Contains("Truce for 50 gold", view.mTipsLabel.text);
            Assert.Contains("Truce tokens: 2", view.mPropCountLabel.text);
            Assert.True(view.mCountDownPanel.activeSelf);
        }
    

        // The star-stone reward panel's upgrade button sends its request through NetManager; the
        // answer comes back to the panel, which shows the success tip in the global tip window.
        [Fact]
        public void AstrologyRewardUpgradeAnswerShowsTip()
        {
            ServerTests.WithServer(server =>
            {
                LogicMain logic;
                LobbyStateHandler state = Screens1Tests.OpenLobby(server, out logic);
                LanguageMgr.languageData.AstrologyReward_UpgradeSuccess = "Reward tier up";
                GameBaseController controller = state.controllerRegister.GetRegistController(GameViewTag.astrologyReward);
                controller.SetViewActive(true);
                AstrologyRewardWindow view = controller.GameView<AstrologyRewardWindow>();
                GameBaseController tip = GameApp.Inst.globalControllerRegister.GetRegistController(GameViewTag.messageTip);
                Assert.False(tip.IsActive());

                UICamera.Notify(view.upgradeRewardBtn.gameObject, "OnClick", null);
                ServerTests.Pump(() =>
                {
                    logic.Update();
                    return tip.IsActive();
                });
                Assert.Equal("Reward tier up", tip.GameView<MessageTipWindow>().innerText.text);
            });
        }
    }
}
