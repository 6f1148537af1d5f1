using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TimeDataTests
    {
        // A GM notice plays once per cycle while the client clock is inside its window, and not
        // after the window has closed.
        [Fact]
        public void GmNoticePlaysOncePerCycleInsideItsWindow()
        {
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            GMPublishInfo open = new GMPublishInfo();
            open.mBeginTime = now - 3600;
            open.mEndTime = now + 3600;
            open.mCycle = 600;
            GMPublishInfo closed = new GMPublishInfo();
            closed.mBeginTime = now - 7200;
            closed.mEndTime = now - 3600;
            closed.mCycle = 600;

            Assert.True(open.IsShouldPlay());
            Assert.False(open.IsShouldPlay());
            Assert.False(closed.IsShouldPlay());
        }
    }
}

namespace Game.Tests
{
    public class DataTests
    {
        // The server's empty config, with the two appearance libraries a card reads.
        private static GameConfigData EmptyConfig()
        {
            GameConfigData config = GameServer.Registrations.EmptyConfig();
            config.appearanceLib = new RuntimeAppearanceLib(null);
            config.mwAppLib = new RuntimeAppearanceLib(null);
            return config;
        }

        // A card built from the server's User_GeneralCard grows its HP with the card's level, and
        // a fetter on a general that stands in the formation too adds its effect.
        [Fact]
        public void CardFromServerTakesLevelAndOpenFetter()
        {
            GameConfigData config = EmptyConfig();
            config.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");

            LogicMain logic = new LogicMain();
            logic.InitModules(config);
            logic.Start();
            IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();

            message.User_GeneralCard ca = new message.User_GeneralCard();
            ca.id = 1;
            ca.type = 101;
            ca.level = 3;
            message.User_GeneralCard cb = new message.User_GeneralCard();
            cb.id = 2;
            cb.type = 102;
            cb.level = 1;
            List<GeneralFormationInfo> formation = new List<GeneralFormationInfo>();
            formation.Add(new GeneralFormationInfo(1, 1));
            formation.Add(new GeneralFormationInfo(2, 2));
            generals.InitGenerals(new List<message.User_GeneralCard> { ca, cb }, formation, new List<ParterInfo>());

            GeneralsCard card = generals.GetGeneralById(1);
            Assert.Equal(3, card.mLevel);
            Assert.True(card.mFatterList[0].mOpen);
            // 赵云: 900 + (int)(100 * 99 / 99 * (5 / 13) * (3 - 1)) from the level, + 100 from the
            // fetter with 关羽.
            Assert.Equal(1076, card.GetHpValue());
        }

        // The limited refresh table's rank rows are grouped per refresh event: the game's event 1
        // has two rank bands and one score reward, and no other event has any.
        [Fact]
        public void LimitRefreshRankRewardsGroupPerEvent()
        {
            GameConfigData config = EmptyConfig();
            config.limit_refresh_general = (SerializeLimitRefreshTemplate)Resources.Load("Config/zh_CN/LimitRefresh");

            LimitRefreshGeneralConfig limit = new LimitRefreshGeneralConfig();
            limit.Init(config);

            Assert.Equal(2, limit.GetLimitRefreshRankRewardTemplate(1).Count);
            Assert.Single(limit.GetLimitRefreshScoreRewardTemplate(1));
            Assert.Null(limit.GetLimitRefreshRankRewardTemplate(2));
            Assert.Null(limit.GetLimitRefreshScoreRewardTemplate(2));
        }
    }
}
