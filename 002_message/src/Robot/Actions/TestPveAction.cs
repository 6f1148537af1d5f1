using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// A PvE challenge: the start of the first level the player may challenge, and its answer.
    /// </summary>
    public class TestPveAction : BaseAction
    {
        public TestPveAction(AbstractBot bot) : base(bot)
        {
        }

        public IEnumerator Test()
        {
            IPve pve = GetModule<IPve>();
            PveLevel level = null;
            PveNpc levelNpc = null;
            PveSection levelSection = null;
            foreach (PveSection section in pve.mPveSections)
            {
                foreach (PveNpc npc in section.mNpcs)
                {
                    foreach (PveLevel l in npc.mLevels)
                    {
                        if (level == null && pve.CanChallengePveLevel(section.mSectionId, npc.mNpcId, l.mLevelId) == CanChallengLevelErrorCode.CCLEC_Sucess)
                        {
                            level = l;
                            levelNpc = npc;
                            levelSection = section;
                        }
                    }
                }
            }
            if (level == null)
            {
                LogWrapper.LogWarning("[" + mBot.Accid + "] no pve level to challenge");
                yield break;
            }

            bool replied = false;
            pve.mOnStartChallengeCB = (error_code, param) => replied = true;
            pve.SendStartPveChallengeRequest(levelSection.mSectionId, levelNpc.mNpcId, level.mLevelId);
            yield return WaitFor(() => replied);
            pve.mOnStartChallengeCB = null;
        }
    }
}
