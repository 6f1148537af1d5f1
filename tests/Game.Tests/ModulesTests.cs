// Each module's main request goes through LogicMain's NetManager to the stand-in game server
// (in-process, data folder tests/Game.Tests/Modules/data) and back into the module.
using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Each test gets a fresh LogicMain from WithGame, logs in through LogIn where it needs a
    /// player, and hooks one module callback to record the reply code. It then sends one request
    /// and pumps until that callback has run. ret starts at -1, so any code the callback passes, 0
    /// included, ends the wait; a reply that never reaches the callback leaves ret at -1.
    /// </summary>
    public class ModulesTests
    {
        // The stand-in server's port in the running test.
        private static int sPort;

        // InitModules builds one of every module class the game holds.
        [Fact]
        public void InitModulesBuildsEveryModuleClass()
        {
            // A bare LogicMain is enough here. No server, account or Start is needed, because the
            // test only asks the manager for modules after InitModules has built them.
            LogicMain logic = new LogicMain();
            // EmptyConfig supplies the tables with nothing in them, so every module is built
            // without game data. Building must therefore not depend on any table being filled.
            logic.InitModules(GameServer.Registrations.EmptyConfig());

            // GetModule is generic, so it is fetched once by reflection and closed over each type
            // found below. Fetching it by name alone only works while GameModuleManager has a
            // single method of that name; an overload would make GetMethod throw.
            MethodInfo get = typeof(GameModuleManager).GetMethod("GetModule");
            // count tallies the concrete module classes checked. The total at the end proves the
            // scan found them rather than passing on an empty loop.
            int count = 0;
            // The scan covers every type in the assembly that holds GameModule. A module class
            // added there is therefore checked automatically and raises the count.
            foreach (Type type in typeof(GameModule).Assembly.GetTypes())
            {
                // Abstract subclasses are skipped because they cannot be built. Indirect
                // subclasses are kept, since IsSubclassOf walks the whole base chain.
                if (type.IsSubclassOf(typeof(GameModule)) && !type.IsAbstract)
                {
                    // Invoke calls GetModule<T> with no arguments on the manager that InitModules
                    // filled. A null fails with the class name as the message, naming the module
                    // that was not built.
                    Assert.True(get.MakeGenericMethod(type).Invoke(logic.ModuleManager, null) != null, type.Name);
                    // Only classes that passed the null check above are counted.
                    ++count;
                }
            }
            // Sixty concrete GameModule classes are expected. Adding or removing one in the
            // assembly changes the count and fails the test until this number follows.
            Assert.Equal(60, count);
        }

        // The log-in answer fills the user's info and reaches the log-in callback.
        [Fact]
        public void LogInFillsTheUserInfo()
        {
            WithGame(logic =>
            {
                // The user module is taken before the log-in, so the callback below is in place
                // when LogIn wraps it.
                IUser user = logic.ModuleManager.GetModule<IUser>();
                // got stays null unless the callback runs. The first assert then fails on a null
                // reference rather than comparing a stale value.
                message.User_UserInfo got = null;
                // LogIn keeps whatever m_uicb holds and calls it from its own wrapper. This
                // callback therefore still receives the reply's user info even though LogIn swaps
                // the callback during the request.
                user.m_uicb = info => got = info;

                // LogIn returns only after its own wrapper has run, and that wrapper calls the
                // callback above first. got is therefore already set here.
                LogIn(logic);

                // got.name is the reply handed to the callback, while mName is the module's own
                // copy. Checking both shows the reply was read into the module as well as passed
                // on.
                Assert.Equal("Tester", got.name);
                Assert.Equal("Tester", user.mUserInfo.mName);
                // These values are the base the other tests count from: level 12, 5000 silver and
                // 80 diamonds. Each sale below, for example, is checked as a rise from 5000.
                Assert.Equal(12, (int)user.mUserInfo.mLevel);
                // The cast lets the module's numeric field be compared with an int literal through
                // a single Equal overload.
                Assert.Equal(5000, (int)user.mUserInfo.mMoney);
                Assert.Equal(80, (int)user.mUserInfo.mDiamond);
            });
        }

        // The charge info sets the user's diamonds and VIP level and calls back with the server's code.
        [Fact]
        public void ChargeInfoSetsDiamondsAndVip()
        {
            WithGame(logic =>
            {
                // The charge info is asked for after the log-in, so the user info it updates
                // already exists.
                LogIn(logic);
                ICharge charge = logic.ModuleManager.GetModule<ICharge>();
                int ret = -1;
                // The callback only records the code. The values themselves are read from the user
                // module after the wait.
                charge.mOnGetChargeInfoCb = code => ret = code;

                // The request goes through the manager's NetMgr to the URL that WithGame set. The
                // reply arrives only as Pump runs the logic, never inside this call.
                charge.SendGetChargeInfoRequest();
                // Pump returns once the condition holds, here once the callback has replaced the
                // -1.
                ServerTests.Pump(logic, () => ret != -1);

                IUser user = logic.ModuleManager.GetModule<IUser>();
                Assert.Equal(0, ret);
                // Diamonds go from the 80 of the log-in to 300, and the VIP level below comes from
                // the same reply.
                Assert.Equal(300, (int)user.mUserInfo.mDiamond);
                Assert.Equal(2, (int)user.mUserInfo.mVipLevel);
            });
        }

        // A page of mails is listed with its rewards, and the next page starts after the newest id.
        [Fact]
        public void MailPageIsListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IMail mail = logic.ModuleManager.GetModule<IMail>();
                int ret = -1;
                // The mail callback only records the code. The list itself is read from mMailLists
                // afterwards.
                mail.mOnGetMailInfoCB = code => ret = code;

                // One page is asked for with no arguments, so the page returned is whichever the
                // module asks for first.
                mail.SendGetPageMailRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Index 0 is the first mail as the module lists it. Its first reward, 100 silver,
                // shows rewards are read per mail.
                Assert.Equal(2, mail.mMailLists.Count);
                Assert.Equal("hello", mail.mMailLists[0].mInfo);
                Assert.Equal(ResourceType.RT_Silver, mail.mMailLists[0].mRewards[0].mResourceType);
                Assert.Equal(100, mail.mMailLists[0].mRewards[0].mCount);
            });
        }

        // Selling generals sets the silver the server reports and calls back with its code.
        [Fact]
        public void SellingGeneralsSetsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                int ret = -1;
                // The sell callback takes only a code. The silver is read from the user module,
                // which the reply updates.
                generals.mSellGeneralsCardUICb = code => ret = code;

                // General 3 is sold by id alone, and the list may hold several ids.
                generals.SendSellGeneralsRequest(new System.Collections.Generic.List<int> { 3 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 6500 against the 5000 of the log-in is a rise of 1500, as the reply reports it.
                Assert.Equal(6500, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // Selling items sets the silver the server reports and calls back with its code.
        [Fact]
        public void SellingItemsSetsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IItem items = logic.ModuleManager.GetModule<IItem>();
                int ret = -1;
                // The sell callback only records the code. The silver is checked on the user info
                // afterwards.
                items.mSellItemUICb = code => ret = code;

                // Items are sold as id-and-count pairs: item 4, one of it. A stack can thus be
                // sold in part.
                SellItemInfo sold = new SellItemInfo();
                sold.item_id = 4;
                sold.sell_count = 1;
                // The list could carry several pairs. This one carries a single pair.
                items.SendSellItemRequest(new System.Collections.Generic.List<SellItemInfo> { sold });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 5400 against the log-in's 5000 is a rise of 400 for the item sold.
                Assert.Equal(5400, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The item shop's list gives each commodity's bought count and calls back for that shop.
        [Fact]
        public void ShopListGivesBoughtCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IShop shop = logic.ModuleManager.GetModule<IShop>();
                int ret = -1;
                // got starts at ST_Awake, a different shop from the one asked for. The assert on
                // ST_Item therefore shows the callback handed the shop type back rather than the
                // starting value surviving.
                ShopType got = ShopType.ST_Awake;
                // The shop callback takes a code and the shop type, so one handler can serve
                // queries for several shops.
                shop.mOnQueryShopInfoCB = (code, type) =>
                {
                    ret = code;
                    got = type;
                };

                // Only the item shop is queried, and the counts below are stored under that shop
                // type.
                shop.SendQueryShopBuyInfoRequest(ShopType.ST_Item);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(ShopType.ST_Item, got);
                // Counts are read back by shop type and commodity id. Commodity 11 of the item
                // shop has been bought 3 times.
                Assert.Equal(3, shop.GetComodityHasBuyCount(ShopType.ST_Item, 11));
            });
        }

        // Selling equipment sets the silver the server reports and calls back with its code.
        [Fact]
        public void SellingEquipSetsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IEquip equips = logic.ModuleManager.GetModule<IEquip>();
                int ret = -1;
                equips.mEquipSellUICb = code => ret = code;

                // Equipment 8 is sold by id, in the same list form as the other sales.
                equips.SendEquipSellRequest(new System.Collections.Generic.List<int> { 8 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 5900 against 5000 is a rise of 900 for the piece sold.
                Assert.Equal(5900, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // A general's helmet slot takes a helmet only; the server's answer to a change that takes
        // off all the equipment empties all four equipment slots.
        [Fact]
        public void HelmetSlotRefusesAWeaponAndTakeOffClearsAllSlots()
        {
            WithGame(config =>
            {
                // MainGeneral loads the generals table so that card 1 from the log-in reply has
                // its template.
                MainGeneral(config);
                // The equipment table is loaded so CreateEquip below can find template 701.
                // Without it the checks would have no equipment type to go by.
                config.equip_template = (SerializeEquipTemplate)Resources.Load("Config/zh_CN/Equip");
            }, logic =>
            {
                LogIn(logic);
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                IEquip equips = logic.ModuleManager.GetModule<IEquip>();
                // Card 1 is the main general from the log-in reply.
                GeneralsCard card = generals.GetGeneralById(1);
                // Equipment 11 of template 701 is made in the bag. The two checks below show its
                // type: the helmet slot refuses it and the weapon slot takes it.
                Equip sword = equips.CreateEquip(11, 1, 701, false);
                // GeneralsCanPutOnEquip is asked for both slots with the same card and equipment.
                // Only the slot differs between the two checks.
                Assert.False(generals.GeneralsCanPutOnEquip(GeneralsEquipPosType.GEPT_Helmet, card, sword));
                Assert.True(generals.GeneralsCanPutOnEquip(GeneralsEquipPosType.GEPT_Weapon, card, sword));

                // The four slots, in the order their equipment ids are given below.
                GeneralsEquipPosType[] slots = { GeneralsEquipPosType.GEPT_Helmet, GeneralsEquipPosType.GEPT_Necklace, GeneralsEquipPosType.GEPT_Weapon, GeneralsEquipPosType.GEPT_Armor };
                // Each slot gets its own piece, with ids 20, 21, 22 and 23 for helmet, necklace,
                // weapon and armor. Every slot is then filled before the reply comes.
                for (int i = 0; i < slots.Length; ++i)
                {
                    // PutOnEquip is called on the card directly, without a request, so the slots
                    // are filled locally.
                    card.PutOnEquip(slots[i], equips.CreateEquip(20 + i, 1, 701, false));
                }
                int ret = -1;
                // The change callback only records the code. The slots are checked on the card
                // itself.
                generals.mChangeChangeEquipPosUICb = code => ret = code;
                // General 1 is sent an empty list of positions. What stays on afterwards is
                // decided by how the module applies the reply.
                generals.SendChangeEquipPosInfo(1, new System.Collections.Generic.List<GeneralsEquipPosInfo>());
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // All four slots filled above must read null after the reply, not only the one
                // holding a weapon.
                foreach (GeneralsEquipPosType slot in slots)
                {
                    Assert.Null(card.GetEquip(slot));
                }
            });
        }

        // The campaign query calls back with the server's result.
        [Fact]
        public void PveInfoQueryCallsBack()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IPve pve = logic.ModuleManager.GetModule<IPve>();
                int ret = -1;
                // The campaign callback takes only a code, which is all this test checks.
                pve.mOnGetAllPveInfoCB = code => ret = code;

                // The query has no arguments and asks for all of the user's campaign info at once.
                pve.SendGetUserAllPveInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
            });
        }

        // Entering the arena sets the rank and lists the opponents the server matched.
        [Fact]
        public void EnteringTheArenaListsOpponents()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IArena arena = logic.ModuleManager.GetModule<IArena>();
                int ret = -1;
                // opps stays null until the callback runs. Assert.Single then fails on it, so the
                // list checked must be the one the callback received.
                System.Collections.Generic.List<ArenaUserPreShowInfo> opps = null;
                // The arena callback hands over both the code and the list of opponents the reply
                // matched.
                arena.mOnQueryArenaMatchInfoCb = (code, list) =>
                {
                    ret = code;
                    opps = list;
                };

                arena.SendQueryArenaMatchInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The player's own rank, 120, is kept on the module.
                Assert.Equal(120, arena.mRank);
                Assert.Single(opps);
                Assert.Equal("Rival", opps[0].mName);
                // The one rival stands at 119, one place above the player's 120.
                Assert.Equal(119, opps[0].mRank);
            });
        }

        // The friend list is rebuilt from the server's, each friend with its main general's
        // template, and the day's counts are kept.
        [Fact]
        public void FriendListIsRebuilt()
        {
            // MainGeneral's generals table lets the friend's main card carry its template, 101,
            // read below.
            WithGame(MainGeneral, logic =>
            {
                LogIn(logic);
                IFriend friends = logic.ModuleManager.GetModule<IFriend>();
                int ret = -1;
                // The friend callback only records the code. The list and counts are read from the
                // module afterwards.
                friends.mOnQueryFriendInfoCb = code => ret = code;

                friends.SendQueryFriendInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The day's counts are kept apart from the list: 2 endurance gifts received and 1
                // friend challenge made.
                Assert.Equal(2, friends.mHasRecivedEnduranceCount);
                Assert.Equal(1, friends.mHasChanllengeFriendCount);
                // The list is rebuilt from the reply, so it holds exactly the one friend, Pal.
                Friend friend = Assert.Single(friends.mFriendList);
                Assert.Equal("Pal", friend.mBaseInfo.mName);
                Assert.Equal(101, friend.mBaseInfo.mMainCard.mTemplateId);
                // Pal can be received from but not sent to, which the module reads from the reply.
                Assert.True(friend.mCanRecive);
                Assert.False(friend.mCanSend);
            });
        }

        // Selling pets sets the silver through the user's currency and calls back with the code.
        [Fact]
        public void SellingPetsSetsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IPet pets = logic.ModuleManager.GetModule<IPet>();
                int ret = -1;
                // The pet callback only records the code. The silver is checked on the user info.
                pets.mOnSellPetCB = code => ret = code;

                // Pet 6 is sold by id.
                pets.SendSellPetRequest(new System.Collections.Generic.List<int> { 6 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 5600 against 5000 is a rise of 600 for the pet.
                Assert.Equal(5600, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // Selling treasures sets the silver the server reports and calls back with its code.
        [Fact]
        public void SellingTreasuresSetsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                ITreasure treasures = logic.ModuleManager.GetModule<ITreasure>();
                int ret = -1;
                treasures.mOnTreasureSellUICb = code => ret = code;

                // Treasure 2 is sold by id through SendTreasureSellequest, the method name as
                // declared.
                treasures.SendTreasureSellequest(new System.Collections.Generic.List<int> { 2 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 5200 against 5000 is a rise of 200 for the treasure.
                Assert.Equal(5200, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
            });
        }

        // The tower's info gives the resets left and bought, the highest floor and the mystic buys.
        [Fact]
        public void TowerInfoGivesTheCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                ITower tower = logic.ModuleManager.GetModule<ITower>();
                int ret = -1;
                // The tower callback only records the code. The four counts are fields of the
                // module.
                tower.mOnQueryTowerInfoCb = code => ret = code;

                tower.SendQueryTowerInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Of the counts, 2 resets are left and 1 has been bought. The highest floor
                // reached is 17 and 3 mystic buys have been made.
                Assert.Equal(2, tower.mRemainResetCount);
                Assert.Equal(1, tower.mTowerHasBuyResetCount);
                Assert.Equal(17, tower.mHistoryFloorNum);
                Assert.Equal(3, tower.mMysticHasBuyCount);
            });
        }

        // The daily quest info sets the score, which on the first query is also the last-open score.
        [Fact]
        public void DailyQuestInfoSetsTheScore()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IDailyQuest quests = logic.ModuleManager.GetModule<IDailyQuest>();
                int ret = -1;
                // The quest callback only records the code. Both scores are fields of the module.
                quests.mOnQueryDailyQuestInfoCb = code => ret = code;

                quests.SendQueryDailyQuestInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(60, quests.mTotalScore);
                // On this first query the last-open score equals the total of 60.
                Assert.Equal(60, quests.mLastOpenScore);
            });
        }

        // The astrology info sets the stars and the calls and refreshes left.
        [Fact]
        public void AstrologyInfoSetsTheCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IAstrology astrology = logic.ModuleManager.GetModule<IAstrology>();
                int ret = -1;
                // The astrology callback only records the code. The counts are fields of the
                // module.
                astrology.mOnQueryAstrologyInfoCb = code => ret = code;

                astrology.SendQueryAstrologyInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The counts are 9 stars, 4 calls left and 1 refresh left.
                Assert.Equal(9, astrology.mStarCount);
                Assert.Equal(4, astrology.mRemainCallCount);
                Assert.Equal(1, astrology.mRemainRefreshCount);
            });
        }

        // The world boss info sets the player's rank and whether the player is in the fight.
        [Fact]
        public void WorldBossInfoSetsRankAndFight()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IWorldBoss boss = logic.ModuleManager.GetModule<IWorldBoss>();
                int ret = -1;
                // The boss callback also hands over damages, which this test leaves unused.
                boss.mOnQueryBossInfoCb = (code, damages) => ret = code;

                boss.SendQueryBossInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(5, boss.mRank);
                // mInFight holds a status value, WBS_Fight while the player is in the fight, not a
                // bool.
                Assert.Equal(WorldBossStatus.WBS_Fight, boss.mInFight);
            });
        }

        // The half-price shop's list gives each commodity's price, limits and rewards.
        [Fact]
        public void HalfShopListIsBuilt()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IHalfShop shop = logic.ModuleManager.GetModule<IHalfShop>();
                int ret = -1;
                // mOnQueryAllCommodity takes only the code. The commodities are read from
                // mHalfShopCommoditys.
                shop.mOnQueryAllCommodity = code => ret = code;

                shop.SendQueryAllCommodityRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Assert.Single returns the one commodity, so its fields can be checked.
                HalfShopCommodity comm = Assert.Single(shop.mHalfShopCommoditys);
                Assert.Equal(31, comm.mId);
                Assert.Equal(50, comm.mPrice);
                // Commodity 31 has 2 buys allowed and 1 used, so one buy remains at the price of
                // 50.
                Assert.Equal(2, comm.mMaxCanBuyCount);
                Assert.Equal(1, comm.mHasBuyCount);
                // Its reward is 1000 silver, read from the reward's own type and count fields.
                Assert.Equal(ResourceType.RT_Silver, comm.mRewards[0].mRewardType);
                Assert.Equal(1000, comm.mRewards[0].mRewardCount);
            });
        }

        // The monster-catching dungeon's info sets the challenges left and bought.
        [Fact]
        public void CatchDungeonInfoSetsTheCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                ICatchMonsterDuplicate dungeon = logic.ModuleManager.GetModule<ICatchMonsterDuplicate>();
                int ret = -1;
                // The dungeon callback only records the code. The counts are fields of the module.
                dungeon.mOnQueryCatchMonsterDuplicateInfoCb = code => ret = code;

                dungeon.SendQueryCatchMonsterDuplicateInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The counts are 3 challenges left and 1 bought.
                Assert.Equal(3, dungeon.mRemainChallengeCount);
                Assert.Equal(1, dungeon.mHasBuyChallengeCount);
            });
        }

        // The pet dungeon's info sets the challenges left and bought today.
        [Fact]
        public void PetDungeonInfoSetsTheCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IPetDuplicate dungeon = logic.ModuleManager.GetModule<IPetDuplicate>();
                int ret = -1;
                // The pet dungeon's callback only records the code.
                dungeon.mOnQueryPetDuplicateInfoCb = code => ret = code;

                dungeon.SendQueryPetDuplicateInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The counts are 4 challenges left and 2 bought today.
                Assert.Equal(4, dungeon.mRemainChallengeCount);
                Assert.Equal(2, dungeon.mHasBuyChallengeCount);
            });
        }

        // The reward center lists each reward with where it came from and what it gives.
        [Fact]
        public void RewardCenterIsListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IRewardCenter center = logic.ModuleManager.GetModule<IRewardCenter>();
                int ret = -1;
                // The reward center's query callback only records the code. The rewards are read
                // from mRewards.
                center.mOnQueryRewardInfoCB = code => ret = code;

                center.SendQueryRewardInfo();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The one reward has id 12 and comes from an arena rank.
                RewardCenterInfo reward = Assert.Single(center.mRewards);
                Assert.Equal(12L, reward.mId);
                Assert.Equal(RewardCenterType.RCT_ArenaRank, reward.mRewardType);
                // Its first reward line counts 20.
                Assert.Equal(20, reward.mRewards[0].mCount);
            });
        }

        // A reward taken from the center goes into the bag on top of what is held, and leaves the list.
        [Fact]
        public void TakenRewardGoesIntoTheBag()
        {
            // The item table is loaded so that CreateItem and the reward taken below can find item
            // 6010.
            WithGame(config => config.item_template = (SerializeItemTemplate)Resources.Load("Config/zh_CN/Item"), logic =>
            {
                LogIn(logic);
                IRewardCenter center = logic.ModuleManager.GetModule<IRewardCenter>();
                IItem items = logic.ModuleManager.GetModule<IItem>();
                int added;
                // Three of item 6010 are put in the bag first. added is filled by CreateItem and
                // not used.
                items.CreateItem(6010, 3, out added, false);
                int listed = -1;
                center.mOnQueryRewardInfoCB = code => listed = code;
                // The list is fetched first, so reward 12 is in mRewards before it is taken.
                center.SendQueryRewardInfo();
                // This wait uses its own flag. ret below then still starts at -1 for the take.
                ServerTests.Pump(logic, () => listed != -1);
                int ret = -1;
                // The take callback also hands over the rewards, which this test leaves unused.
                center.mOnTakeOneRewardCB = (code, rewards) => ret = code;

                // Reward 12 is taken by the id the list gave.
                center.SendTakeRewardRequest(12);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The bag goes from 3 to 5. The 2 taken are added to what was held rather than
                // replacing it.
                Assert.Equal(5, items.GetItemById(6010).mCount);
                // Taken, the reward leaves mRewards and the list is empty.
                Assert.Empty(center.mRewards);
            });
        }

        // The VIP boxes bought are marked received; of the others, those within the user's VIP
        // level can be bought.
        [Fact]
        public void VipBoxesAreMarked()
        {
            // The VIP table is loaded because the boxes' statuses are judged against it.
            WithGame(config => config.vip_reward = (SerializeVipTemplate)Resources.Load("Config/zh_CN/Vip"), logic =>
            {
                LogIn(logic);
                // VIP level 1 is set after the log-in and before the query. The statuses below are
                // therefore judged against level 1, whatever the log-in gave.
                logic.ModuleManager.GetModule<IUser>().mUserInfo.mVipLevel = 1;
                IVip vip = logic.ModuleManager.GetModule<IVip>();
                int ret = -1;
                vip.mOnQueryVipboxRewardCb = code => ret = code;

                vip.SendQueryVipboxRewardRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Box 0 is within VIP 1 and not bought, so it can be bought. Box 1 is bought, and
                // box 2 is beyond VIP 1.
                Assert.Equal(VipBoxRewardStatus.VBRS_CanRecive, vip.mVipBoxRewards[0].mStatus);
                Assert.Equal(VipBoxRewardStatus.VBRS_Recived, vip.mVipBoxRewards[1].mStatus);
                Assert.Equal(VipBoxRewardStatus.VBRS_CanntRecive, vip.mVipBoxRewards[2].mStatus);
                // With box 0 still open, the module reports a box that can be bought.
                Assert.True(vip.mHasCanBuyBox);
            });
        }

        // Taking the energy meal sets the user's energy and calls back with the energy added.
        [Fact]
        public void EnergyMealSetsTheEnergy()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                // The meal belongs to the amazing-activity module, while the energy is read from
                // the user module.
                IAmazingActivity activity = logic.ModuleManager.GetModule<IAmazingActivity>();
                int ret = -1;
                // added and energy start at 0, values the reply does not give. Each assert
                // therefore shows the callback set them.
                int added = 0;
                int energy = 0;
                // Read at the callback: later frames let the energy grow back since the given time.
                activity.mOnEatChickenCB = (code, add) =>
                {
                    ret = code;
                    added = add;
                    energy = user.mUserInfo.mEnergy;
                };

                // The meal request has no arguments.
                activity.SendEatChickenRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 60 energy added, and 90 held at the moment the callback ran.
                Assert.Equal(60, added);
                Assert.Equal(90, energy);
            });
        }

        // Taking the online reward adds its silver to the user's; reward id -1 next means none is left.
        [Fact]
        public void OnlineRewardAddsTheSilver()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IOnLineReward online = logic.ModuleManager.GetModule<IOnLineReward>();
                int ret = -1;
                // The online reward's callback only records the code.
                online.mOnTakeOnLineRewardCB = code => ret = code;

                // Online reward 1 is taken by id.
                online.SendTakeOnLineRewardRequest(1);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 5100 against 5000 is the reward's 100 silver added to the user's.
                Assert.Equal(5100, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
                // With reward id -1 next, the module holds no current reward, so mCurOnLineReward
                // is null.
                Assert.Null(online.mCurOnLineReward);
            });
        }

        // The all-people welfare info sets how many have bought the growth plan.
        [Fact]
        public void GrowWelfareSetsTheBuyCount()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IAllPeopleWelfare welfare = logic.ModuleManager.GetModule<IAllPeopleWelfare>();
                int ret = -1;
                // The welfare callback only records the code.
                welfare.mOnQueryAllPeopleWelfareCb = code => ret = code;

                welfare.SendQueryAllPeopleWelfareRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 250 is how many have bought the growth plan across all players, not this
                // player's count.
                Assert.Equal(250, welfare.mTotalBuyCount);
            });
        }

        // The bonus dungeons' info sets each configured dungeon's counts and open flag.
        [Fact]
        public void ActivityDungeonInfoSetsTheCounts()
        {
            // The activity-dungeon table is loaded, since only configured dungeons get their
            // counts set.
            WithGame(config => config.activity_duplicate_template = (SerializeActivityDuplicateTemplate)Resources.Load("Config/zh_CN/ActivityDuplicate"), logic =>
            {
                LogIn(logic);
                IActivityDuplicate dungeons = logic.ModuleManager.GetModule<IActivityDuplicate>();
                int ret = -1;
                // The dungeon callback only records the code. The list is read from
                // mActivityDuplicateList.
                dungeons.mOnQueryActivityDuplicateCB = code => ret = code;

                dungeons.SendQueryActivityDuplicateRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The money-spinner is found by its type, not by index, so the list's order does
                // not matter here.
                ActivityDuplicate got = dungeons.mActivityDuplicateList.Find(d => d.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner);
                Assert.Equal(1, got.mRemainCount);
                Assert.Equal(3, got.mHasBuyCount);
                // It shows 1 left and 3 bought, and is not open.
                Assert.False(got.mIsOpen);
            });
        }

        // The collection view marks the generals the server says the player has owned.
        [Fact]
        public void CardViewMarksOwnedGenerals()
        {
            // MainGeneral gives the generals table, and the card-view table lists which generals
            // the view shows.
            WithGame(config =>
            {
                MainGeneral(config);
                config.card_view = (SerializeCardViewTemplate)Resources.Load("Config/zh_CN/CardView");
            }, logic =>
            {
                LogIn(logic);
                ICardView view = logic.ModuleManager.GetModule<ICardView>();
                int ret = -1;
                // The view callback only records the code.
                view.mOnQueryCardViewCb = code => ret = code;

                view.SendQueryCardViewRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Entries 0 and 1 of the view list: the first not owned, the second owned, as the
                // reply says.
                Assert.False(view.mGeneralsViewList[0].mHasOwned);
                Assert.True(view.mGeneralsViewList[1].mHasOwned);
            });
        }

        // A charge event's info lists its tiers for the current day; a tier that can be taken
        // makes the event show as having a reward.
        [Fact]
        public void ChargeRewardTiersAreListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IChargeRewards rewards = logic.ModuleManager.GetModule<IChargeRewards>();
                // Event 5 is made known through a status list first, as the module expects.
                // Without it the query's answer would have no event to fill.
                message.Common_ActStatus status = new message.Common_ActStatus();
                status.act_id = 5;
                // FreshChargeRewardsStatus takes the list of event statuses. Only act_id is set
                // here.
                rewards.FreshChargeRewardsStatus(new System.Collections.Generic.List<message.Common_ActStatus> { status });
                int ret = -1;
                // act starts at 0, so the 5 checked below must come from the callback.
                long act = 0;
                rewards.mOnQueryChargeRewardsInfoCb = (code, id) =>
                {
                    ret = code;
                    act = id;
                };

                // Event 5 is queried by the id registered above.
                rewards.SendQueryChargeRewardsInfoRequest(5);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(5L, act);
                // The event is read back by id after the reply.
                ChargeRewardActivity activity = rewards.GetChargeRewardActivityById(5);
                // Day 2 is the current day, and its two tiers are listed.
                Assert.Equal(2, activity.mCurDay);
                Assert.Equal(2, activity.mCurChargeInfos.Count);
                // Tier 0 can be taken, with a first reward of 30.
                Assert.Equal(ChargeRewardStatus.CRS_CanRecive, activity.mCurChargeInfos[0].mStatus);
                Assert.Equal(30, activity.mCurChargeInfos[0].mRewards[0].mRewardCount);
                // That one takeable tier is enough for the event to show as having a reward.
                Assert.Equal(WelfareShowStatus.WSS_HasCanReciveReward, activity.mStatus);
            });
        }

        // A private message is shown at once and, when the server takes it, gets the receiver's id.
        [Fact]
        public void PrivateChatTakesTheReceiverId()
        {
            // MainGeneral loads the generals table for the cards the chat module may build from
            // the log-in.
            WithGame(MainGeneral, logic =>
            {
                LogIn(logic);
                IChat chat = logic.ModuleManager.GetModule<IChat>();
                int ret = -1;
                // channel starts at CC_Unkonw, the enum member as declared. The assert shows the
                // callback passed CC_Private back.
                ChatChannel channel = ChatChannel.CC_Unkonw;
                // The chat callback also hands over the message, which this test leaves unused.
                chat.mOnSendChatCb = (code, c, msg) =>
                {
                    ret = code;
                    channel = c;
                };

                // The message "hi" goes to Pal by name, with -1 as the receiver's id. The sender
                // does not know the id yet.
                chat.SendChatRequest(ChatChannel.CC_Private, "hi", -1, "Pal");
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(ChatChannel.CC_Private, channel);
                // The message sent sits in the private channel as its only entry, cast to the
                // sent-message type.
                PlayerPrivateChatSendMessage sent = (PlayerPrivateChatSendMessage)Assert.Single(chat.GetChannelMessages(ChatChannel.CC_Private));
                // After the reply its receiver id is 77, in place of the -1 it was sent with.
                Assert.Equal(77L, sent.mRecivedId);
            });
        }

        // A player's details, once fetched, are kept in the common cache and answered from it.
        [Fact]
        public void PlayerDetailsAreCached()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IChat chat = logic.ModuleManager.GetModule<IChat>();
                int ret = -1;
                // got stays null until the callback runs.
                PvpTargetUserInfo got = null;
                chat.mOnQueryChatUserDetialInfoCB = (code, info) =>
                {
                    ret = code;
                    got = info;
                };

                // Player 9's details are asked for by id.
                chat.SendQueryPlayerDetailInfoRequest(9);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal("Rival", got.mName);
                // Assert.Same needs the very object handed to the callback in the common module's
                // cache for player 9, not an equal copy.
                Assert.Same(got, logic.ModuleManager.GetModule<ICommon>().GetCachePlayerInfo(9));
            });
        }

        // Training the couple sets its level, experience and count, the diamonds left, and calls
        // back with the experience of the steps taken.
        [Fact]
        public void CoupleTrainingSetsTheLevel()
        {
            // The couple table is loaded because levels are worked out from it.
            WithGame(config => config.couple = (SerializeCoupleTemplate)Resources.Load("Config/zh_CN/Couple"), logic =>
            {
                LogIn(logic);
                ICouple couple = logic.ModuleManager.GetModule<ICouple>();
                int ret = -1;
                // exp starts at 0, so the 20 below comes from the callback.
                int exp = 0;
                couple.mOnCoupleTrainCb = (code, add) =>
                {
                    ret = code;
                    exp = add;
                };

                // This is one training paid in gold, with 0 as the second argument.
                couple.SendCoupleTrainRequest(CoupleTrainType.CTT_Gold, 0);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 20 experience was gained. The couple stands at level 2 with 30 experience and 2
                // trainings done.
                Assert.Equal(20, exp);
                Assert.Equal(2, couple.mCoupleLevel);
                Assert.Equal(30, couple.mCoupleExp);
                Assert.Equal(2, couple.mHasTrainCount);
                // Diamonds fall from the log-in's 80 to 70, a cost of 10.
                Assert.Equal(70, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mDiamond);
            });
        }

        // The log-in opens the first trial when none is passed; passing a trial opens the next, sets the silver and stars left, and adds its effect to
        // the main general.
        [Fact]
        public void PassingATrialOpensTheNext()
        {
            WithGame(config =>
            {
                MainGeneral(config);
                // MainGeneral gives the main general's template, and the catastrophe table lists
                // the trials and their effects.
                config.catastrophe_template = (SerializeCatastropheTemplate)Resources.Load("Config/zh_CN/Catastrophe");
            }, logic =>
            {
                LogIn(logic);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                // The captain value is read before the trial, so the rise after it can be
                // measured.
                int captain = user.mUserInfo.mMainGeneralsCard.GetCaptainValue();
                ICatastrophe trials = logic.ModuleManager.GetModule<ICatastrophe>();
                // After the log-in alone, with no finish request yet, trial 1 is open.
                Assert.Equal(CatastropheStatus.CS_Open, trials.GetCatastropheById(1).mStatus);
                int ret = -1;
                System.Collections.Generic.List<AttrShowAddValue> attrs = null;
                // The finish callback also hands over special effects, which this test leaves
                // unused.
                trials.mOnFinishCatastropheUICb = (code, attr, special) =>
                {
                    ret = code;
                    attrs = attr;
                };

                // Trial 1 is finished by id.
                trials.SendFinishCatastropheRequest(1);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.Equal(CatastropheStatus.CS_Pass, trials.GetCatastropheById(1).mStatus);
                // Passing trial 1 opens trial 2.
                Assert.Equal(CatastropheStatus.CS_Open, trials.GetCatastropheById(2).mStatus);
                // Silver goes from 5000 to 4500 and 4 catastrophe stars are left.
                Assert.Equal(4500, (int)user.mUserInfo.mMoney);
                Assert.Equal(4, (int)user.mUserInfo.mCatastropheStar);
                // One effect line, worth 10, and the main general's captain value rises by the
                // same 10.
                Assert.Equal(10, Assert.Single(attrs).mAddValue);
                Assert.Equal(captain + 10, user.mUserInfo.mMainGeneralsCard.GetCaptainValue());
            });
        }

        // Creating the player fills the user's info from the server's answer.
        [Fact]
        public void CreatingThePlayerFillsTheUserInfo()
        {
            // There is no LogIn here. Creating the player is what fills the user info.
            WithGame(logic =>
            {
                ICreatePlayer create = logic.ModuleManager.GetModule<ICreatePlayer>();
                int ret = -1;
                // The create callback only records the code.
                create.mOnCreatePlayerCb = code => ret = code;

                // The player named Newbie is created, with true as the first argument.
                create.SendCreatePlayerRequest(true, "Newbie");
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                Assert.Equal("Newbie", user.mUserInfo.mName);
                // 100 silver, not the 5000 of a log-in, shows the info came from the create
                // answer.
                Assert.Equal(100, (int)user.mUserInfo.mMoney);
            });
        }

        // A cultivation sets the level and silver left and hands over the spirits it gave, which
        // are now in the bag.
        [Fact]
        public void CultivationGivesSpirits()
        {
            // The fight-spirit table is loaded so the spirits given can carry template 1101.
            WithGame(config => config.fight_spirit_template = (SerializeFightSpiritTemplate)Resources.Load("Config/zh_CN/FightSpirit"), logic =>
            {
                LogIn(logic);
                ICultivation cultivation = logic.ModuleManager.GetModule<ICultivation>();
                int ret = -1;
                System.Collections.Generic.List<FightSpirit> got = null;
                // The cultivation callback also hands over a count, which this test leaves unused.
                cultivation.mOnCultivationCb = (code, count, spirits) =>
                {
                    ret = code;
                    got = spirits;
                };

                // Cultivation is requested with 1.
                cultivation.SendCultivationRequest(1);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The level is checked as level type 2 and the silver falls from 5000 to 4800.
                Assert.Equal((CultivationLevelType)2, cultivation.mCurCultivationLevel);
                Assert.Equal(4800, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
                FightSpirit spirit = Assert.Single(got);
                // The spirit handed to the callback is the same object the spirit module holds as
                // id 33, so it went into the bag rather than being copied there.
                Assert.Same(spirit, logic.ModuleManager.GetModule<IFightSpirit>().GetFightSpiritById(33));
                Assert.Equal(1101, spirit.mTemplate.mTemplateId);
            });
        }

        // Upgrading a spirit sets its level and experience and takes the spirits eaten out of
        // the bag.
        [Fact]
        public void SpiritUpgradeEatsTheMaterials()
        {
            // The fight-spirit table gives template 1101 its levels.
            WithGame(config => config.fight_spirit_template = (SerializeFightSpiritTemplate)Resources.Load("Config/zh_CN/FightSpirit"), logic =>
            {
                LogIn(logic);
                IFightSpirit spirits = logic.ModuleManager.GetModule<IFightSpirit>();
                // Spirit 31 is the one upgraded, kept to check its level and experience
                // afterwards.
                FightSpirit main = spirits.CreateFightSpirit(31, 1101, 0, 1, false);
                // Spirit 32, of the same template, is the material to be eaten.
                spirits.CreateFightSpirit(32, 1101, 0, 1, false);
                int ret = -1;
                EquipStrengthResult result = null;
                spirits.mOnFightSpiritUpgradeUICb = (code, res) =>
                {
                    ret = code;
                    result = res;
                };

                // 31 is upgraded with 32 as its only material.
                spirits.SendFightSpiritUpgradeRequest(31, new System.Collections.Generic.List<int> { 32 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // 31 is now level 3 with 40 experience, and 32 has left the bag.
                Assert.Equal(3, main.mLevel);
                Assert.Equal(40, main.mExp);
                Assert.Null(spirits.GetFightSpiritById(32));
                // The result gives a multiplier count of 2 and adds 10 to the first attribute.
                Assert.Equal(2, result.mMultiCount);
                Assert.Equal(10f, result.mAddAttr[0].mAddValue);
            });
        }

        // An area's info gives each cave its owner and puts the player's own cave in its slot.
        [Fact]
        public void ExploringAreaGivesTheOwners()
        {
            // The exploring table is loaded because areas and caves are built from it.
            WithGame(config => config.exploring = (SerializeExploringTemplate)Resources.Load("Config/zh_CN/Exploring"), logic =>
            {
                LogIn(logic);
                IExploring exploring = logic.ModuleManager.GetModule<IExploring>();
                int ret = -1;
                exploring.mOnQueryInitDataCb = code => ret = code;

                // The init data is asked for with 0.
                exploring.SendQueryInitDataRequest(0);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The first cave of the first area belongs to Rival, id 9.
                ExploringCave other = exploring.exploringAreaList[0].exploringCaveList[0];
                Assert.Equal("Rival", other.ownerName);
                Assert.Equal(9L, other.ownerId);
                // The player's own cave 102 sits in slot 1 of selfExploringCaveDic, owned by
                // Tester.
                ExploringCave mine = exploring.selfExploringCaveDic[1];
                Assert.Equal(102, mine.caveId);
                Assert.Equal("Tester", mine.ownerName);
                // Slot 2 is present but holds null, since the player has no cave there.
                Assert.Null(exploring.selfExploringCaveDic[2]);
            });
        }

        // Gifts to a famous general (关羽) set its level and experience, add the new level's effect to
        // the general's card, and set the endurance limit.
        [Fact]
        public void FamousGeneralGiftRaisesTheLevel()
        {
            WithGame(config =>
            {
                MainGeneral(config);
                // The famous-general table holds each famous general's levels and their effects.
                config.famous_general_template = (SerializeFamousGeneralTemplate)Resources.Load("Config/zh_CN/FamousGeneral");
            }, logic =>
            {
                LogIn(logic);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                // Card 2 of template 102 is made, so the new level's effect has a card to land on.
                GeneralsCard guanYu = logic.ModuleManager.GetModule<IGenerals>().CreateGeneralCard(2, 102, 0, 1, 0, null, false);
                // Its hp is read before the gift so the rise can be measured.
                int hp = guanYu.GetHpValue();
                IFamousGeneral famous = logic.ModuleManager.GetModule<IFamousGeneral>();
                int ret = -1;
                SendFamousGeneralRewardResultInfo info = null;
                famous.mOnSendFamousGeneralRewardUICb = (code, res) =>
                {
                    ret = code;
                    info = res;
                };

                // General 102 is sent an empty list of gifts. The level reached comes from the
                // reply.
                famous.SendGiveFamousGeneralRewardRequest(102, new System.Collections.Generic.List<SendRewardInfo>());
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The one famous general in the list reaches level 2 with 10 experience, from 40
                // added.
                FamousGeneral general = Assert.Single(famous.mFamousGeneralList);
                Assert.Equal(2, general.mLevel);
                Assert.Equal(10, general.mExp);
                Assert.Equal(40, info.mAddExp);
                // The card's hp rises by 30 and the endurance limit is now 25.
                Assert.Equal(hp + 30, guanYu.GetHpValue());
                Assert.Equal(25, (int)user.mUserInfo.mMaxEndurance);
            });
        }

        // The game notices go to the list the notice screen shows.
        [Fact]
        public void GameNoticesAreListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IGameSetting setting = logic.ModuleManager.GetModule<IGameSetting>();
                int ret = -1;
                // The notice callback only records the code.
                setting.mOnGetGameNoticeCb = code => ret = code;

                // The request goes through the setting module.
                setting.SendGetGameNoticeRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The notices are stored on the create-player module's mGameNotice, not on the
                // setting module.
                GameNotice notice = Assert.Single(logic.ModuleManager.GetModule<ICreatePlayer>().mGameNotice);
                Assert.Equal(3, notice.mId);
                Assert.Equal(GameNoticeType.GNT_Text, notice.mType);
                // Notice 3 is of text type, and its text is the reply's.
                Assert.Equal("Maintenance at noon", notice.mInfo);
            });
        }

        // Awakening a general sets its awake levels and the silver left, and says it advanced.
        [Fact]
        public void AwakeningAdvancesTheGeneral()
        {
            // MainGeneral gives card 1 its template, so the awake info has a card to sit on.
            WithGame(MainGeneral, logic =>
            {
                LogIn(logic);
                IGeneralsAwake awake = logic.ModuleManager.GetModule<IGeneralsAwake>();
                int ret = -1;
                // advanced starts false, so the assert shows the callback passed true.
                bool advanced = false;
                awake.mOnGeneralAwakeCb = (code, adv) =>
                {
                    ret = code;
                    advanced = adv;
                };

                // General 1 is awakened with 0 and no materials.
                awake.SendGeneralAwakeRequest(1, 0, new System.Collections.Generic.List<int>());
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                Assert.True(advanced);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                // The main general's advanced awake level is now 1, and silver falls from 5000 to
                // 4000.
                Assert.Equal(1, user.mUserInfo.mMainGeneralsCard.mAwakeInfo.mAwakeAdvancedLevel);
                Assert.Equal(4000, (int)user.mUserInfo.mMoney);
            });
        }

        // The fans event's info sets the score and today's visit and charge flags.
        [Fact]
        public void FansEventSetsTheScore()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IFansActivity fans = logic.ModuleManager.GetModule<IFansActivity>();
                int ret = -1;
                // mOnQueryFansActivityInfoCbCb is the callback name as declared. It only records
                // the code.
                fans.mOnQueryFansActivityInfoCbCb = code => ret = code;

                fans.SendQueryFansActivityInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Score 70, with today's visit made and no first charge yet.
                Assert.Equal(70, fans.mCurScore);
                Assert.True(fans.mTodayHasRespect);
                Assert.False(fans.mTodayHasFirstCharge);
            });
        }

        // A reply that raises the formation's power past a goal marks that achievement to be
        // unlocked at the next connection, and leaves the higher goals locked.
        [Fact]
        public void PowerGoalAwaitsUnlocking()
        {
            // persistentDataPath is a static property. It is read and set by reflection so the
            // test can point it at a folder of its own and restore it afterwards.
            PropertyInfo dataPath = typeof(GameAppData).GetProperty("persistentDataPath");
            // The old path is kept to be put back in the finally block.
            object pathBefore = dataPath.GetValue(null);
            // The achievement flags are copied before being cleared. The copy is what the finally
            // block writes back.
            int[] achievementsBefore = (int[])GameLocalSetting.ggAchievements.Clone();
            // A new GUID names the folder, so runs never share it.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "modules-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The path is redirected before WithGame, so anything the game writes goes to the
                // temporary folder.
                dataPath.SetValue(null, folder);
                // All flags start at 0, so only this reply can set one.
                Array.Clear(GameLocalSetting.ggAchievements, 0, GameLocalSetting.ggAchievements.Length);
                WithGame(config =>
                {
                    // The appearance libraries are set here because MainGeneral is not used in
                    // this test.
                    config.appearanceLib = new RuntimeAppearanceLib(null);
                    config.mwAppLib = new RuntimeAppearanceLib(null);
                    // A main general stronger than the game's: a power of 40000 * 0.15 = 6000, past
                    // the 5000 goal, short of 10000.
                    GeneralsTemplate main = new GeneralsTemplate();
                    // Template 1 is the one the log-in reply's main general uses, so this template
                    // gives it its hp.
                    main.mTemplateId = 1;
                    main.mType = GeneralsType.GT_Main;
                    main.mHpValue = 40000;
                    // The template is added to the empty config's generals table, which holds no
                    // others.
                    config.generals_template.mTemplates.Add(main);
                }, logic =>
                {
                    // The log-in builds the main general from the template above.
                    LogIn(logic);
                    IGeneralsAwake awake = logic.ModuleManager.GetModule<IGeneralsAwake>();
                    int ret = -1;
                    awake.mOnGeneralAwakeCb = (code, adv) => ret = code;

                    // The awake reply is what raises the formation's power and triggers the goal
                    // check.
                    awake.SendGeneralAwakeRequest(1, 0, new System.Collections.Generic.List<int>());
                    ServerTests.Pump(logic, () => ret != -1);

                    Assert.Equal(0, ret);
                    // Flag 1 is set to 1, since 6000 passes the 5000 goal.
                    Assert.Equal(1, GameLocalSetting.ggAchievements[1]);
                    // Flag 6 stays 0, showing a higher goal was left locked.
                    Assert.Equal(0, GameLocalSetting.ggAchievements[6]);
                });
            }
            finally
            {
                // The finally block runs even when an assert fails. Later tests then see the old
                // path and flags.
                dataPath.SetValue(null, pathBefore);
                // The copy is written back into the same array rather than replacing it, so any
                // other holder of the array sees the restored values too.
                Array.Copy(achievementsBefore, GameLocalSetting.ggAchievements, achievementsBefore.Length);
                // The folder is deleted only if the game created it.
                if (System.IO.Directory.Exists(folder))
                {
                    // The delete is recursive and takes whatever was written inside.
                    System.IO.Directory.Delete(folder, true);
                }
            }
        }

        // The opening event's info opens the days up to the server's and sets each quest's
        // progress.
        [Fact]
        public void OpeningEventSetsTheDays()
        {
            // The opening-event table lists the days and their quests.
            WithGame(config => config.open_server = (SerializeDayOpenServerTemplate)Resources.Load("Config/zh_CN/OpenServer"), logic =>
            {
                LogIn(logic);
                IOpenServer open = logic.ModuleManager.GetModule<IOpenServer>();
                int ret = -1;
                // The open-server callback only records the code.
                open.mOnQueryInfoCb = code => ret = code;

                open.SendQueryInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Day 0 is open and day 1 is not. Day 0's first quest can be taken, and day 1's is
                // not finished.
                Assert.True(open.mDayInfos[0].mHasOpen);
                Assert.False(open.mDayInfos[1].mHasOpen);
                Assert.Equal(DayOpenStatus.DOS_CanRecive, open.mDayInfos[0].mQuests[0].mStatus);
                Assert.Equal(DayOpenStatus.DOS_NotFinish, open.mDayInfos[1].mQuests[0].mStatus);
            });
        }

        // A draw adds the general it gave, sets the silver and diamonds left, and hands over the
        // silver spent.
        [Fact]
        public void DrawAddsTheGeneral()
        {
            WithGame(config =>
            {
                MainGeneral(config);
                // The draw table is loaded, and MainGeneral's generals table gives the new general
                // its template.
                config.refresh_general = (SerializeRefreshGeneralTemplate)Resources.Load("Config/zh_CN/RefreshGeneral");
            }, logic =>
            {
                LogIn(logic);
                IRefreshGeneral refresh = logic.ModuleManager.GetModule<IRefreshGeneral>();
                int ret = -1;
                System.Collections.Generic.List<ResourceRewardInfo> got = null;
                // cost starts at 0, so the -1000 below comes from the callback.
                int cost = 0;
                // The draw callback also hands over the draw type, which this test leaves unused.
                refresh.mOnRefreshGeneralCB = (code, type, rewards, money) =>
                {
                    ret = code;
                    got = rewards;
                    cost = money;
                };

                // One high-level draw, with 0 and 0 as the remaining arguments.
                refresh.SendRefreshGeneralRequest(RefreshGeneralType.RGT_High_Level, 0, 0);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The one reward is general 8, now in the generals module with template 101.
                Assert.Equal(8, Assert.Single(got).mId);
                Assert.Equal(101, logic.ModuleManager.GetModule<IGenerals>().GetGeneralById(8).mTemplateId);
                // The money passed is a signed change: 5000 + (-1000) = 4000, the silver checked
                // below.
                Assert.Equal(-1000, cost);
                IUser user = logic.ModuleManager.GetModule<IUser>();
                Assert.Equal(4000, (int)user.mUserInfo.mMoney);
                // Diamonds fall from 80 to 50.
                Assert.Equal(50, (int)user.mUserInfo.mDiamond);
                // The next high general for this draw type is now 6.
                Assert.Equal(6, refresh.GetRefreshGeneral(RefreshGeneralType.RGT_High_Level).mNextHighGeneral);
            });
        }

        // A recharge-days event's info lists its days and whether each was taken.
        [Fact]
        public void RechargeDaysAreListed()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                ITotalRechargeDays days = logic.ModuleManager.GetModule<ITotalRechargeDays>();
                // Event 6 is registered with status 1 before its query, as the module expects.
                message.Common_ActStatus status = new message.Common_ActStatus();
                status.act_id = 6;
                status.status = 1;
                // SetActivityIDAndHaveReward takes the list of event statuses.
                days.SetActivityIDAndHaveReward(new System.Collections.Generic.List<message.Common_ActStatus> { status });
                int ret = -1;
                // The callback also hands over the event id, which this test leaves unused.
                days.mOnTotalRechargeDaysReponseCb = (code, id) => ret = code;

                days.SendTotalRechargeDaysRequest(6);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The one data entry lists two days: the first taken, the second not.
                TotalRechargeDaysData data = Assert.Single(days.mTotalRechargeDaysDatas);
                Assert.Equal(2, data.mInfos.Count);
                Assert.Equal(1, data.mInfos[0].taken);
                Assert.Equal(0, data.mInfos[1].taken);
            });
        }

        // A login welfare's info gives the days logged in and, against them, which steps can be
        // taken.
        [Fact]
        public void LoginWelfareStepsAreJudged()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IWelfare welfare = logic.ModuleManager.GetModule<IWelfare>();
                // Welfare 8 is registered as open through SetWelfareOpenInfo, with the other three
                // lists passed as null.
                message.LimitRefresh_welfare open = new message.LimitRefresh_welfare();
                open.activity_id = 8;
                welfare.SetWelfareOpenInfo(new System.Collections.Generic.List<message.LimitRefresh_welfare> { open }, null, null, null);
                int ret = -1;
                // The login-welfare callback also hands over the id, which this test leaves
                // unused.
                welfare.mOnQueryWelfareLoginCb = (code, id) => ret = code;

                welfare.SendQueryWelfareLoginRequest(8);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                WelfareLogin login = Assert.Single(welfare.mLoginWelfare);
                // With 3 days logged in, step 0 is already taken and step 1 can be taken, giving
                // 500. Step 2 cannot yet be taken.
                Assert.Equal(3, login.mHasLoginDay);
                Assert.Equal(WelfareStatus.WS_HasRecived, login.mLoginProcess[0].mStatus);
                Assert.Equal(WelfareStatus.WS_CanRecive, login.mLoginProcess[1].mStatus);
                Assert.Equal(WelfareStatus.WS_CannotRecive, login.mLoginProcess[2].mStatus);
                Assert.Equal(500, login.mLoginProcess[1].mRewards[0].mRewardCount);
            });
        }

        // Strengthening a magic weapon sets its level and the silver left, and shows what each
        // effect gains a level.
        [Fact]
        public void MagicWeaponStrengthensToTheLevel()
        {
            // The magic-weapon table gives weapon 1001 its levels and effects.
            WithGame(config => config.magic_weapon_template = (SerializeMagicWeaponTemplate)Resources.Load("Config/zh_CN/MagicWeaponTemplate"), logic =>
            {
                LogIn(logic);
                IMagicWeapon weapons = logic.ModuleManager.GetModule<IMagicWeapon>();
                // Weapon 4 of template 1001 is created at level 1.
                MagicWeapon weapon = weapons.CreateMagicWeapon(4, 1001, 1, false);
                int ret = -1;
                System.Collections.Generic.List<EquipStrengthResult> result = null;
                weapons.mOnMagicWeaponStrenthUICb = (code, res) =>
                {
                    ret = code;
                    result = res;
                };

                // Weapon 4 is strengthened with null as the second argument.
                weapons.SendStrengthMagicWeaponRequest(4, null);
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The weapon reaches level 3 and silver falls from 5000 to 4200. The one result
                // line adds 12 to its first effect.
                Assert.Equal(3, weapon.mLevel);
                Assert.Equal(4200, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mMoney);
                Assert.Equal(12f, Assert.Single(result).mAddAttr[0].mAddValue);
            });
        }

        // Refining a general takes it away and gives the souls the server reports.
        [Fact]
        public void RefiningAGeneralGivesSouls()
        {
            WithGame(MainGeneral, logic =>
            {
                LogIn(logic);
                IGenerals generals = logic.ModuleManager.GetModule<IGenerals>();
                // Card 2 of template 101 is the general to refine. Card 1, the main general, is
                // not refined.
                generals.CreateGeneralCard(2, 101, 0, 1, 0, null, false);
                IRefineFurnace furnace = logic.ModuleManager.GetModule<IRefineFurnace>();
                int ret = -1;
                System.Collections.Generic.List<ResourceRewardInfo> got = null;
                // The refine callback also hands over the refine type, which this test leaves
                // unused.
                furnace.mOnRefineUICB = (code, type, rewards) =>
                {
                    ret = code;
                    got = rewards;
                };

                // General 2 is refined.
                furnace.SendRefineRequest(RefineType.RT_General, new System.Collections.Generic.List<int> { 2 });
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Card 2 is gone while card 1 remains, so only the general sent was taken.
                Assert.Null(generals.GetGeneralById(2));
                Assert.NotNull(generals.GetGeneralById(1));
                // The one reward is general souls, and the user holds 50 of them.
                Assert.Equal(ResourceType.RT_GENERAL_SOUL, Assert.Single(got).mResourceType);
                Assert.Equal(50, (int)logic.ModuleManager.GetModule<IUser>().mUserInfo.mSoul);
            });
        }

        // A broadcast on the push channel becomes a notice with the player's name and floor,
        // and the screen is told there is one to play.
        [Fact]
        public void BroadcastBecomesANotice()
        {
            WithGame(MainGeneral, logic =>
            {
                // There is no LogIn here. The push channel is opened by hand below.
                ISystemPublish publish = logic.ModuleManager.GetModule<ISystemPublish>();
                bool told = false;
                // told becomes true on the first call, and Pump waits for nothing else.
                publish.mOnHasCanPlayPublish = () => told = true;

                // As the user module does with the log-in reply's chat server.
                logic.ModuleManager.NetMgr.InitPushService("127.0.0.1:" + sPort, 0, logic.ModuleManager.GetModule<IFaction>());
                // Pump runs until the module has said a notice is ready to play.
                ServerTests.Pump(logic, () => told);

                // The one notice is cast to the user-and-number form. It carries Pal, Pal's
                // template 101 and the floor 30.
                UserIntParamPublishInfo notice = (UserIntParamPublishInfo)Assert.Single(publish.mUserPublishInfos);
                Assert.Equal("Pal", notice.mUserName);
                Assert.Equal(101, notice.mUserTemplate.mTemplateId);
                Assert.Equal(30, notice.mParam);
            });
        }

        // The magic weapon dungeons' info sets the challenges left and bought and the double
        // reward hours.
        [Fact]
        public void MagicWeaponDungeonInfoSetsTheCounts()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IMagicWeaponDuplicate dungeons = logic.ModuleManager.GetModule<IMagicWeaponDuplicate>();
                int ret = -1;
                // mOnQueryMagicWeaponDuipicateInfoCb is the callback name as declared. It only
                // records the code.
                dungeons.mOnQueryMagicWeaponDuipicateInfoCb = code => ret = code;

                dungeons.SendQueryMagicWeaponDuipicateInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The counts are 4 challenges left and 1 bought. The double-reward hours run from
                // 100 to 200 as the reply gives them.
                Assert.Equal(4, dungeons.mRemainChallengeCount);
                Assert.Equal(1, dungeons.mHasBuyChallengeCount);
                Assert.Equal(100, dungeons.mDoubleBeginTime);
                Assert.Equal(200, dungeons.mDoubleEndTime);
            });
        }

        // The treasure chips' info sets how many of each chip of a formula the player holds.
        [Fact]
        public void TreasureChipsAreCounted()
        {
            WithGame(config =>
            {
                // Three tables are loaded: treasures, formulas and items. Chips are counted per
                // formula.
                config.treasure_template = (SerializeTreasureTemplate)Resources.Load("Config/zh_CN/Treasure");
                config.treasure_formula_template = (SerializeTreasureFormulaTemplate)Resources.Load("Config/zh_CN/TreasureFormula");
                config.item_template = (SerializeItemTemplate)Resources.Load("Config/zh_CN/Item");
            }, logic =>
            {
                LogIn(logic);
                ISnatchTreasure snatch = logic.ModuleManager.GetModule<ISnatchTreasure>();
                int ret = -1;
                // The formula callback only records the code.
                snatch.mOnQueryTreasureFormulaInfoCB = code => ret = code;

                snatch.SendQueryTreasureFormulaInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // Chip 6101 is held twice and chip 6102 not at all, and both are read back by id.
                Assert.Equal(2, snatch.GetTreasureItem(6101).mCount);
                Assert.Equal(0, snatch.GetTreasureItem(6102).mCount);
            });
        }

        // The guild's info builds the player's guild with the player's post and contribution.
        [Fact]
        public void GuildInfoBuildsTheGuild()
        {
            WithGame(logic =>
            {
                LogIn(logic);
                IFaction faction = logic.ModuleManager.GetModule<IFaction>();
                int ret = -1;
                // The guild callback only records the code.
                faction.mOnQueryFactionInfoCb = code => ret = code;

                faction.SendQueryFactionInfoRequest();
                ServerTests.Pump(logic, () => ret != -1);

                Assert.Equal(0, ret);
                // The player belongs to guild 12, Clan, which has 20 members. The player is vice
                // leader with 40 contribution left, and the guild building is at 500.
                Assert.Equal(12, faction.mFactionId);
                Assert.Equal("Clan", faction.mFactionInfo.mBaseInfo.mFactionName);
                Assert.Equal(20, faction.mFactionInfo.mBaseInfo.mCurMemberCount);
                Assert.Equal(FactionPosition.FP_ViceLeader, faction.mFactionInfo.mPosition);
                Assert.Equal(40, faction.mFactionInfo.mRemainContribute);
                Assert.Equal(500, faction.mFactionInfo.mFactionbuilding);
            });
        }

        /// <summary>
        /// LogIn sends the log-in request and returns once its reply has reached the user module's
        /// callback.
        /// </summary>
        private static void LogIn(LogicMain logic)
        {
            IUser user = logic.ModuleManager.GetModule<IUser>();
            // The callback already set is kept so it can be called and then put back.
            LogInUiCb before = user.m_uicb;
            bool done = false;
            // The wrapper marks the reply as come and passes it on to the earlier callback, if
            // there was one.
            user.m_uicb = info =>
            {
                done = true;
                // before is null for tests that set no callback of their own.
                if (before != null)
                {
                    before(info);
                }
            };
            // The request has no arguments. The account is the one WithGame set.
            user.SendLogInRequest();
            // Pump runs the logic until the wrapper has run.
            ServerTests.Pump(logic, () => done);
            // The earlier callback is restored, so the wrapper does not outlive this call.
            user.m_uicb = before;
        }

        // The game's generals, the log-in reply's main general among them (card 1 of template 1,
        // 男主角), with the appearance libraries a card reads.
        private static void MainGeneral(GameConfigData config)
        {
            // The appearance libraries are built with null, so a card has libraries to read.
            config.appearanceLib = new RuntimeAppearanceLib(null);
            config.mwAppLib = new RuntimeAppearanceLib(null);
            // The generals table comes from the game's resources.
            config.generals_template = (SerializeGeneralsTemplate)Resources.Load("Config/zh_CN/Generals");
        }
        // A GameApp for NetManager's version stamp, and LogicMain with every module over empty
        // tables, talking to the stand-in server for player 42.
        private static void WithGame(Action<LogicMain> test)
        {
            // The table step does nothing, leaving every table as EmptyConfig gives it.
            WithGame(config => { }, test);
        }

        // The same, over tables the test first fills in.
        private static void WithGame(Action<GameConfigData> tables, Action<LogicMain> test)
        {
            // WithServer runs the test against a server answering from the Modules data folder and
            // hands over its port.
            ServerTests.WithServer(server =>
            {
                // The engine host is reset first, so each test starts without state left by the
                // last.
                EngineHost.Reset();
                // The GameApp is made without running its constructor, so none of its start-up
                // runs. Only gameVersion is then set on it.
                GameApp app = (GameApp)FormatterServices.GetUninitializedObject(typeof(GameApp));
                app.gameVersion = new GameVersion();
                // GameApp.Inst reads the private static _Inst, which is set here to this object.
                typeof(GameApp).GetField("_Inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, app);

                LogicMain logic = new LogicMain();
                // The config is filled by the test before InitModules, so the modules see the
                // tables when built.
                GameConfigData config = GameServer.Registrations.EmptyConfig();
                tables(config);
                logic.InitModules(config);
                // Account 42 is set before Start.
                logic.SetAccountId(42);
                logic.Start();
                // Requests go by HTTP to the local port of the server started above.
                logic.ModuleManager.NetMgr.SetServerURL("http://127.0.0.1:" + server.Port);
                // The port is kept in sPort for the push channel opened in
                // BroadcastBecomesANotice.
                sPort = server.Port;
                // The test runs inside WithServer, so the server is up for its whole length.
                test(logic);
            }, ServerTests.DataFolder("Modules"));
        }
    }
}
