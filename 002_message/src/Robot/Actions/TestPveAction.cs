/*
 * Walks the sections, each section's npcs and each npc's levels in order, and sends a start
 * request for the first level the pve module allows. The search runs when Test is called, since
 * Test is not an iterator.
 */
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
            foreach (PveSection section in pve.mPveSections)
            {
                foreach (PveNpc npc in section.mNpcs)
                {
                    foreach (PveLevel level in npc.mLevels)
                    {
                        if (pve.CanChallengePveLevel(section.mSectionId, npc.mNpcId, level.mLevelId) == CanChallengLevelErrorCode.CCLEC_Sucess)
                        {
                            return Request(() => pve.SendStartPveChallengeRequest(section.mSectionId, npc.mNpcId, level.mLevelId));
                        }
                    }
                }
            }
            // Reached when no level passes the check, including when there are no sections; null
            // is returned, so there is nothing to wait on.
            LogWrapper.LogWarning("[" + mBot.Accid + "] no pve level to challenge");
            return null;
        }
    }
}
