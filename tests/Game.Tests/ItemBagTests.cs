// The item bag as a player opens it, from the start of the game against the stand-in server
// (ItemBag/data: the host's player, level 5, holding energy pills, fragments of a magic weapon
// and a learn-skill item of the game's item table).
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ItemBagTests
    {
        // The lobby menu's bag button opens the bag on the player's items; the magic weapon's
        // fragments are left to their own bag.
        [Fact]
        public void BagHoldingWeaponFragmentsOpensOnItsItems()
        {
            StartTests.Play(ServerTests.DataFolder("ItemBag"), () =>
            {
                PropItemBagWindow bag = OpenBag();

                Assert.False(bag.emptyTipGo.activeSelf);
                Assert.StartsWith("2/", bag.numLabel.text);
                Assert.DoesNotContain(Items(bag), i => i.mId == 6301);
            });
        }

        // The learn-skill item's go button opens the use box on it; its use, the player below the
        // level learning skills opens at, is answered by the level box.
        [Fact]
        public void LearnSkillItemBelowItsLevelIsAnsweredByTheLevelCheck()
        {
            StartTests.Play(ServerTests.DataFolder("ItemBag"), () =>
            {
                PropItemBagWindow bag = OpenBag();
                GeneralBaseTallCardItem learn = Array.Find(bag.propItemContainer.GetComponentsInChildren<GeneralBaseTallCardItem>(), i => ((PropItemVO)i.card).mId == 6501);
                StartTests.Click(learn.gameObject);
                StartTests.Click(bag.mPropItemInfoWindow.ConfirmButton.gameObject);
                PropNormalUseConfirmWindow use = StartTests.RunUntilOpen<PropNormalUseConfirmWindow>();

                StartTests.Click(use.useBt.gameObject);
                ContainerConfirmBoxWindow box = StartTests.RunUntilOpen<ContainerConfirmBoxWindow>();
                int openLevel = GameApp.Inst.ModuleMgr.GetModule<ILearnSkill>().GetLearnOpenLv();
                Assert.True(GameApp.Inst.ModuleMgr.GetModule<IUser>().mUserInfo.mLevel < openLevel);
                Assert.Equal(LanguageMgr.languageData.lmtAct_level_unenough, box.innerTitleLabel.text);
                Assert.Contains(LanguageMgr.languageData.BattleTypeName_LearnSkill, box.contentLabel.text);
                Assert.Contains("<b>" + openLevel, box.contentLabel.text);
            });
        }

        static PropItemBagWindow OpenBag()
        {
            StartTests.StartFromTheLoginScreen();
            LobbyMenuUI menu = StartTests.RunUntilOpen<LobbyMenuUI>();
            StartTests.Click(menu.propItemBagBt.gameObject);
            return StartTests.RunUntilOpen<PropItemBagWindow>();
        }

        static PropItemVO[] Items(PropItemBagWindow bag)
        {
            return Array.ConvertAll(bag.propItemContainer.GetComponentsInChildren<GeneralBaseTallCardItem>(), i => (PropItemVO)i.card);
        }
    }
}
