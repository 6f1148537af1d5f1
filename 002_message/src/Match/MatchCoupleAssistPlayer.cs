/*
 * Defines a match assist player that acts for a main player, its host. Attack, defence, attributes
 * and control state all come from the host, and it never counts as dead. IsTrigger makes a random
 * roll to decide whether it acts. When its skill ends, it tells the proxy set through mProxy to
 * quit, so mProxy must be set first. AddAddHpBuff applies the buff with id 100, fetched at
 * construction, to each living team fighter.
 */
using Spark;
using Match;
using message;

namespace Match
{
public class MatchCoupleAssistPlayer : SkillPlayer
{
    private const int mHpBuffId = 100;
    BuffInfo mHpBuff;
    
    public MatchCoupleAssistPlayer(MatchLogicManager logicManager, MatchTeam team, PlayerCamp camp, MatchMainPlayer host, CoupleAssistInfo info)
        : base(logicManager, team, camp, MatchPlayerType.MPT_CoupleAssist, info.mAvatar, -1)
    {
        mHost = host;
        mBaseInfo = info;
        
        mHpBuff = mLogicManager.GetBuffInfo(mHpBuffId);
    }

    public CoupleAssistInfo mBaseInfo
    {
        get;
        private set;
    }

    public int mTriggerPort { get { return mBaseInfo.mTriggerPort; } }
    public GeneralPositionType mPosType { get { return mBaseInfo.mPosType; } }
    public MatchSkill mSkill { get { return mBaseInfo.mSkill; } }
    public float mBuffParam { get { return mBaseInfo.mBuffParam; } }
    public float mAttackDis { get { return mBaseInfo.mAttackDis; } }
    
    public MatchMainPlayer mHost
    {
        get;
        private set;
    }

    public override PlayerInfo GetPlayerAttr()
    {
        return mHost.GetPlayerAttr();
    }

    public override int GetAttackValue()
    {
        return mHost.GetAttackValue();
    }

    public override float GetMagicDefenceValue()
    {
        return mHost.GetMagicDefenceValue();
    }

    public override float GetPhyDefenceValue()
    {
        return mHost.GetPhyDefenceValue();
    }

    public override void OnSkillPause(bool pause)
    {
        LogWrapper.LogInfo(" couple assist  OnSkillPause ");
    }

    public override bool IsDead()
    {
        return false;
    }

    public override bool IsInControl()
    {
        return mHost.IsInControl();
    }
    
    public bool IsTrigger()
    {
        // Next() is non-negative, so r falls in 0..9999. mTriggerPort therefore acts as a chance
        // out of 10000: a port of 2500 succeeds when r is 0..2499, which is 25%.
        int r = mLogicManager.mRandom.Next() % 10000;
        LogWrapper.LogCritical("couple assist: " + mBaseInfo.mGeneralsTemplate.mName + " rand : " + r + " port : " + mTriggerPort) ;
        if (r < mTriggerPort)
        {
            return true;
        }
        return false;
    }

    public LogicPlayer mTargetPlayer
    {
        get;
        set;
    }
    
    public AssistGeneralProxyBase mProxy
    {
        private get;
        set;
    }

	public override void OnSkillEnd(MatchSkill skl)
	{
        // mProxy is never set by this class, so a caller must assign it before the skill ends.
        mProxy.ReadyToQuit();
	}
	
	public void AddAddHpBuff()
    {
        foreach (var player in mTeam.mFightPlayer)
        {
            if(!player.IsDead())
                player.AddBuff(mHost, mHpBuff, 1, 0, mBuffParam, true);
        }
    }
}
}
