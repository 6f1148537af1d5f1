/*
 * Holds the values a skill computation uses: crit, hit bonus, final damage and attack value as
 * ints, plus float damage add and reduce rates for each target group and for physical, magic and
 * general damage.
 */
namespace Match
{
    public class SkillComputeAttr
    {

        /// <summary>
        /// Floats not set here still start at 0, because that is the default value of float.
        /// </summary>
        public SkillComputeAttr()
        {
            mCrit = 0;
            mHitAdd = 0;
            mFinalDamage = 0;
            mAttackValue = 0;
            mBuffEffectSkillParam = 0f;
        }


        public int mCrit { get; set; }

        public int mHitAdd { get; set; }

        public int mFinalDamage { get; set; }

        public int mAttackValue { get; set; }

        public float mMonsterAddDamage { get; set; }
        public float mGodAddDamage { get; set; }
        public float mBuddhaAddDamage { get; set; }
        public float mNeutralAddDamage { get; set; }

        public float mMonsterReduceDamage { get; set; }
        public float mGodReduceDamage { get; set; }
        public float mBuddhaReduceDamage { get; set; }
        public float mNeutralReduceDamage { get; set; }

        public float mPhyAddDamage { get; set; }
        public float mMagicAddDamage { get; set; }

        public float mPhyReduceDamage { get; set; }
        public float mMagicReduceDamage { get; set; }

        public float mAddDamage { get; set; }
        public float mReduceDamage { get; set; }

        public float mBuffEffectSkillParam { get; set; }
    }

}
