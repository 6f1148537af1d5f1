/*
 * A temporary match player built from another player's attributes, tracking how long it has lived
 * against how long it may live, with OnDisappear tearing down its buffs, skill, avatar and HP bar.
 */
namespace Match
{
    public class MatchSummon : LogicPlayer
    {
        public int mCanLiveTime { get; private set; } 
        public int mHasLiveTime { get; private set; } 
        
        public MatchSummon(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, PlayerInfo attr,int canLiveTime, int gridIndex)
            :base(logicManager, team, camp, MatchPlayerType.MPT_Summon,attr, gridIndex)
        {
            mHasLiveTime = 0;
            // Stored times 1000 so both counters share units: canLiveTime 5 gives 5000, reached
            // after 250 counted updates.
            mCanLiveTime = canLiveTime * 1000;
        }

        public override bool Update()
        {
            bool update = base.Update();
            // Lifetime only advances on updates that the base reports as having run.
            if(update)
            {
                mHasLiveTime += 20;
            }

            return update;
        }

        public void OnDisappear()
        {
            RemoveAllBuff();
            StopUseSkill();
            AvatarCtrl.Destroy();
            mHPUIContrl.Fade(false, 0.0f);
        }
    }
}
