/*
 * Represents an assist general that joins without a grid slot (index -1). It exposes its position,
 * attack distance and index straight from the NormalAssistInfo it was built with. When a skill
 * ends it tells its proxy to quit, so mProxy must be assigned before any skill finishes.
 */
namespace Match
{
    public class MatchNormalAssistPlayer : LogicPlayer
    {
        public MatchNormalAssistPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, NormalAssistInfo assInfo)
            : base(logicManager, team, camp, MatchPlayerType.MPT_NormalAssist, assInfo.mInfo, -1)
        {
            mAssistInfo = assInfo;
        }
        public NormalAssistInfo mAssistInfo
        {
            get; private set;
        }
        public GeneralPositionType mPosType
        {
            get
            {
                return mAssistInfo.mPosType;
            }
        }
        public float mAttackDis
        {
            get
            {
                return mAssistInfo.mAttackDis;
            }
        }
        public int mIndex
        {
            get
            {
                return mAssistInfo.mIndex;
            }
        }
        public LogicPlayer mTargetPlayer
        {
            get;
            set;
        }
        /// <summary>
        /// Can be assigned from outside, but only this class can read it.
        /// </summary>
        public AssistGeneralProxyBase mProxy
        {
            private get;
            set;
        }

        public override void OnSkillEnd(MatchSkill skl)
        {
            mProxy.ReadyToQuit();
        }
    }
}
