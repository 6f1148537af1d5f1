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
        // Every table present and empty (the XML texts with one unread element, as their readers walk the
        // children), with the one VIP row the user module needs for its cap
        // and a zero row for every constant the modules read at start.
        private static GameConfigData EmptyConfig()
        {
            GameConfigData config = new GameConfigData();
            foreach (FieldInfo f in typeof(GameConfigData).GetFields())
            {
                if (typeof(ScriptableObject).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(config, Activator.CreateInstance(f.FieldType));
                }
                else if (f.FieldType == typeof(string))
                {
                    f.SetValue(config, "<config><none /></config>");
                }
            }
            VipInfo vip = new VipInfo();
            vip.mLevel = 0;
            config.vip_exp.mInfos.Add(vip);
            foreach (ConstType t in Enum.GetValues(typeof(ConstType)))
            {
                ConstConfig c = new ConstConfig();
                c.mKey = t;
                config.const_template.mConsts.Add(c);
            }
            config.appearanceLib = new RuntimeAppearanceLib(null);
            config.mwAppLib = new RuntimeAppearanceLib(null);
            return config;
        }

        private static GeneralsTemplate Template(int id)
        {
            GeneralsTemplate t = new GeneralsTemplate();
            t.mTemplateId = id;
            t.mType = GeneralsType.GT_Normal;
            t.mQua = 13;
            t.mHpValue = 1000;
            t.mHpAdd = 2;
            t.mCaptainValue = 99;
            return t;
        }

        // A card built from the server's User_GeneralCard grows its HP with the card's level, and
        // a fetter on a general that stands in the formation too adds its effect.
        [Fact]
        public void CardFromServerTakesLevelAndOpenFetter()
        {
            GameConfigData config = EmptyConfig();
            GeneralsTemplate a = Template(101);
            a.mFetterIndex.Add(9);
            config.generals_template.mTemplates.Add(a);
            config.generals_template.mTemplates.Add(Template(102));
            FetterInfo fetter = new FetterInfo();
            fetter.mTemplateId = 9;
            fetter.mType = FetterFinishCond.FFC_InWithGenerals;
            fetter.mParams.Add(102);
            GeneralsEffect hp = new GeneralsEffect();
            hp.mType = GeneralsEffectType.GET_AddHp;
            hp.mParam = 100;
            fetter.mEffects.Add(hp);
            config.generals_template.mFetters.Add(fetter);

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
            // 1000 + 2 * 99 / 99 * (13 / 13) * (3 - 1) from the level, + 100 from the fetter.
            Assert.Equal(1104, card.GetHpValue());
        }

        // The limited refresh table's rank rows are grouped per refresh event.
        [Fact]
        public void LimitRefreshRankRewardsGroupPerEvent()
        {
            GameConfigData config = EmptyConfig();
            foreach (int id in new int[] { 1, 2, 1 })
            {
                LimitRefreshRankOneRewardTemplate row = new LimitRefreshRankOneRewardTemplate();
                row.mRefreshId = id;
                config.limit_refresh_general.mLimitRefreshRankReward.Add(row);
            }
            LimitRefreshScoreRewardTemplate score = new LimitRefreshScoreRewardTemplate();
            score.mRefreshId = 2;
            score.mRewards.Add(new DailyQuestResourceReward());
            config.limit_refresh_general.mScoreRewards.Add(score);

            LimitRefreshGeneralConfig limit = new LimitRefreshGeneralConfig();
            limit.Init(config);

            Assert.Equal(2, limit.GetLimitRefreshRankRewardTemplate(1).Count);
            Assert.Single(limit.GetLimitRefreshRankRewardTemplate(2));
            Assert.Single(limit.GetLimitRefreshScoreRewardTemplate(2));
            Assert.Null(limit.GetLimitRefreshScoreRewardTemplate(1));
        }
    }
}
