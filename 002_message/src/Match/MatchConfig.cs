/*
 * Holds three match helpers: a repeating countdown timer, an XML config reader and a set of fixed
 * ids. ReadConfig walks the top-level XML children once. Each "ueser_palyer" element adds player
 * ids to the user avatar list. Each "Round" element becomes one MatchRoundInfo, in document order.
 * Callers then read the parsed data through the round getters and GetUserInfo.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Mono.Xml;

namespace Match
{
    public class LogicTimeCountDown
    {
        private int mTimeLeft;
        private int mResetValue;

        public LogicTimeCountDown(int CoolDownValue)
        {
            mTimeLeft = CoolDownValue;
            mResetValue = CoolDownValue;
        }

        /// <summary>
        /// Fires once the subtracted time reaches zero or below, then reloads the full value and
        /// drops any overshoot. With a cooldown of 100 and dt of 30, the time left goes 70, 40, 10,
        /// -20, so only the fourth call returns true.
        /// </summary>
        public bool CheckTrigger(int dt)
        {
            mTimeLeft -= dt;
            if (mTimeLeft <= 0)
            {
                mTimeLeft = mResetValue;
                return true;
            }
            return false;
        }

        public void Reset()
        {
            mTimeLeft = mResetValue;
        }
    }

    public class MatchRoundInfo
    {
        public List<int> mPlayers = new List<int>();
    }
    public class MatchConfig
    {
	    //主玩家,援军配置
	    List<MatchRoundInfo> mMatchInfo = new List<MatchRoundInfo>();
	    //玩家化身配置
	    List<int> mUserInfo = new List<int>();

        /// <summary>
        /// Results are appended, so a second call adds to the data already read. Any player whose
        /// id attribute is missing or not an integer makes int.Parse throw.
        /// </summary>
        public void ReadConfig(string cfgStr)
        {
            SecurityParser psr = new SecurityParser();
            psr.LoadXml(cfgStr);
            SecurityElement el = psr.ToXml();
            foreach (SecurityElement element in el.Children)
            {
                //解析用户配置
                if (element.Tag == "ueser_palyer")
                {
                    foreach (SecurityElement child in element.Children)
                    {
                        if (child.Tag == "player")
                        {
                            int playerId = int.Parse(child.Attribute("id"));
                            mUserInfo.Add(playerId);
                        }
                    }
                }

                //解析挑战脚本配置
                if (element.Tag == "Round")
                {
                    MatchRoundInfo roundInfo = new MatchRoundInfo();
                    if (element.Children != null)
                    foreach (SecurityElement child in element.Children)
                    {
                        if (child.Tag == "player")
                        {
                            int playerId = int.Parse(child.Attribute("id"));
                            roundInfo.mPlayers.Add(playerId);
                        }
                    }
                    // A Round with no children still adds an empty round, so the round count
                    // always equals the number of Round tags.
                    mMatchInfo.Add(roundInfo);
                }
            }
        }

        public int GetRoundCount()
        {
            return mMatchInfo.Count;
        }

        /// <summary>
        /// Rounds are zero-based, from 0 to GetRoundCount() - 1. Any other value throws from the
        /// list indexer.
        /// </summary>
        public MatchRoundInfo GetRoundInfo(int round)
        {
            return mMatchInfo[round];
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller also change this config.
        /// </summary>
        public List<int> GetUserInfo()
        {
            return mUserInfo;
        }
    }

	// 相关常量定义
	public class MatchConstDefine
	{
		public const int MainGodTransferMaleId 		= 123;	//仙导师转男
		public const int MainBuddhaTransferMaleId 	= 124;
		public const int MainMonsterTransferMaleId 	= 125;
		public const int MainGodTransferFemaleId 	= 126;
		public const int MainBuddhaTransferFemaleId = 127;
		public const int MainMonsterTransferFemaleId 	= 128;
		
        public const int mDummyGeneralId = 96;
        
        public const int mCatchBlameBuffId = 25;
	}
}
