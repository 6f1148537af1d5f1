/*
 * Data holders for match combat. NormalAssistInfo and CoupleAssistInfo describe an assist general:
 * they copy display and targeting fields from a GeneralsTemplate and wrap the given skill in a
 * MatchSkill. BuffCalcPlayerInfo is a mutable set of attack and damage modifiers. The two assist
 * classes use private setters, so their values are fixed once the constructor has run, and both
 * constructors read the template immediately, so it must not be null.
 */
using UnityEngine;

namespace Match
{
    /// <summary>
    /// Assist general identified by a slot index. Its PlayerInfo carries only the attack-related
    /// stats passed to the constructor.
    /// </summary>
    public class NormalAssistInfo
    {
        public NormalAssistInfo(int index, SkillInfo sk, float skillAddParam, int attackValue
            , int finalDamage, int crit, int addHit, GeneralsTemplate t, int adv_lev)
        {
            mIndex = index;
            // Both assist classes build the skill with the same fixed second argument and a null
            // third argument, passing skillAddParam through unchanged.
            mSkill = new MatchSkill(sk, 1, null, skillAddParam);
            mAssistType = t.mAssistSelectType;
            mPosType = t.mPos;
            // Only attack value, avatar name, crit, hit bonus and final damage are set; every
            // other base attribute keeps PlayerInfo's defaults.
            mInfo = new PlayerInfo();
            mInfo.mBaseAttr.mAttackValue = attackValue;
            mInfo.mBaseAttr.mAvatarName = t.mAvatar;
            mInfo.mBaseAttr.mCrit = crit;
            mInfo.mBaseAttr.mHitAdd = addHit;
            mInfo.mBaseAttr.mFinalDamage = finalDamage;
            this.mAttackDis = t.mAttackDis;
            mGeneralsTemplate = t;
            mAdvancedLevel = adv_lev;
        }

        public GeneralsTemplate mGeneralsTemplate
        {
            get;
            private set;
        }

        /// <summary>
        /// Read through mGeneralsTemplate on each access rather than stored.
        /// </summary>
        public int mTemplateId 
        {
            get 
            {
                return mGeneralsTemplate.mTemplateId;
            }
        }

        public int mAdvancedLevel
        {
            get;
            private set;
        }

        public GeneralPositionType mPosType
        {
            get;
            private set;
        }

        public float mAttackDis
        {
            get;
            private set;
        }

        public int mIndex
        {
            get;
            private set;
        }
        public PlayerInfo mInfo
        {
            get;
            private set;
        }
        public MatchSkill mSkill
        {
            get;
            private set;
        }
        public AssistSelectTargetType mAssistType
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Assist general tied to a trigger value rather than a slot index. It stores the avatar name
    /// directly instead of a PlayerInfo, and also keeps the couple level and train count.
    /// </summary>
    public class CoupleAssistInfo
    {
        public CoupleAssistInfo(int triggerPort, GeneralsTemplate t, SkillInfo sk, float skillAddParam,float buffParam,int lev, int train_count)
        {
            mTriggerPort = triggerPort;
            mPosType = t.mPos;
            mSkill = new MatchSkill(sk, 1, null, skillAddParam);
            mAttackDis = t.mAttackDis;
            // The float is converted to Spark.fixed32 on assignment, so the stored value follows
            // that type's precision.
            mBuffParam = buffParam;
            mAvatar = t.mAvatar;
            mAssistType = t.mAssistSelectType;
            mGeneralsTemplate = t;
            mCoupleLevel = lev;
            mTrainCount = train_count;
        }

        public int mTriggerPort
        {
            get;
            private set;
        }

        public GeneralPositionType mPosType
        {
            get;
            private set;
        }

        public MatchSkill mSkill
        {
            get;
            private set;
        }

        public Spark.fixed32 mBuffParam
        {
            get;
            private set;
        }

        public float mAttackDis
        {
            get;
            private set;
        }

        public string mAvatar
        {
            get;
            private set;
        }

        public AssistSelectTargetType mAssistType
        {
            get;
            private set;
        }

        public GeneralsTemplate mGeneralsTemplate
        {
            get;
            private set;
        }

        public int mTemplateId 
        {
            get 
            {
                return mGeneralsTemplate.mTemplateId;
            }
        }

        public int mCoupleLevel
        {
            get;
            private set;
        }

        public int mTrainCount
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Mutable container of combat modifiers in which every property starts at zero and can be
    /// freely set. By name, they group into monster, god, buddha and neutral values, physical and
    /// magic values, and general add and reduce values.
    /// </summary>
    public class BuffCalcPlayerInfo 
    {
        public BuffCalcPlayerInfo()
        {
        }

        public int mCritPort
        {
            get;
            set;
        }

        public int mHitAdd
        {
            get;
            set;
        }

        public int mAttackValue
        {
            get;
            set;
        }

        public int mFinalDamage
        {
            get;
            set;
        }

        public float mMonsterAddDamage
        {
            get;
            set;
        }

        public float mGodAddDamage
        {
            get;
            set;
        }

        public float mBuddhaAddDamage
        {
            get;
            set;
        }

        public float mNeutralAddDamage
        {
            get;
            set;
        }

        public float mMonsterReduceDamage
        {
            get;
            set;
        }

        public float mGodReduceDamage
        {
            get;
            set;
        }

        public float mBuddhaReduceDamage
        {
            get;
            set;
        }

        public float mNeutralReduceDamage
        {
            get;
            set;
        }

        public float mPhyAddDamage
        {
            get;
            set;
        }

        public float mMagicAddDamage
        {
            get;
            set;
        }

        public float mPhyReduceDamage
        {
            get;
            set;
        }

        public float mMagicReduceDamage
        {
            get;
            set;
        }

        public float mAddDamage
        {
            get;
            set;
        }

        public float mReduceDamage
        {
            get;
            set;
        }
    }
}
