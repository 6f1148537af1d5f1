/*
 * Carries a match's input data. A home team gives one round, while an away team gives a list of
 * rounds plus a drop flag. Both sides may carry reinforcements, normal assists and one couple
 * assist.
 */
using System.Collections.Generic;
using Spark;

namespace Match
{
	//战斗输入数据
    public class MatchInputRound
    {
        public MainPlayerInfo mMainPlayer;
        public List<PlayerInfo> mNormalPlayer = new List<PlayerInfo>();
    }

	//主战队输入
    public class MatchInputHomeTeam
    {
        public MatchInputRound mRound = new MatchInputRound();
        /// <summary>
        /// Starts out null, unlike the lists; whoever builds the input must create it.
        /// </summary>
        public List<KeyValuePair<PlayerInfo, float>>[] mReinforcePlayerList;
        public List<NormalAssistInfo> mNormalAssistInfo = new List<NormalAssistInfo>();
        public CoupleAssistInfo mCoupleAssistInfo;
    }

    //客战队输入
    public class MatchInputAwayTeam
    {
        public bool	mCanDrop;
        public List<MatchInputRound> mRounds = new List<MatchInputRound>();
        public List<KeyValuePair<PlayerInfo, float>>[] mReinforcePlayerList;
        public List<NormalAssistInfo> mNormalAssistInfo = new List<NormalAssistInfo>();
        public CoupleAssistInfo mCoupleAssistInfo;
    }
}
