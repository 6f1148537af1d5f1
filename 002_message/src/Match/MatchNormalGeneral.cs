/*
 * Wraps a normal or reinforcement general, chosen by isReinforce, and exposes its drop data.
 * mCandrop records whether drop info was supplied at construction. The drop properties read
 * mDropInfo directly, so they are only usable when mCandrop is true.
 */
using Spark;

namespace Match
{
    public class MatchNormalGeneral : LogicPlayer
    {
        public MatchNormalGeneral(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, PlayerInfo attr, bool isReinforce)
            : base(logicManager, team, camp, isReinforce ? MatchPlayerType.MPT_Reinforce : MatchPlayerType.MPT_Normal, attr, attr.mBaseAttr.mGridIndex)
        {
            // The flag is set only here.
            if (attr.mDropInfo != null)
            {
                mCandrop = true;
            }
            else
            {
                mCandrop = false;
            }
        }

        public PlayerDropType mDropType
        {
            get
            {
                return mAttrInfo.mDropInfo.mDropType;
            }
        }
        public int mTemplateId
        {
            get
            {
                return mAttrInfo.mDropInfo.mTemplateId;
            }
        }
        public float mKillParam
        {
            get
            {
                return mAttrInfo.mDropInfo.mKillParam;
            }
        }
        public bool mCandrop
        {
            get;
            private set;
        }
    }
}
