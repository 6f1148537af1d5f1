/*
 * Groups one side of a round: an optional main player and its normal generals; the pet is read
 * through the main player and is null when either is absent.
 */
using System.Collections.Generic;
namespace Match
{
    public class MatchRound
    {
        public MatchMainPlayer mMainPlayer { get; set; }
        public MatchPet mPet{
            get
            {
                if (mMainPlayer == null)
                {
                    return null;
                }

                return mMainPlayer.mPet;
            }
        }

        public List<MatchNormalGeneral> mNorGenerals = new List<MatchNormalGeneral>();

        public MatchRound()
        {

        }

       
    }
}
