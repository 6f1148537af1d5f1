/// <summary>
/// Adapts a MatchNormalAssistPlayer to the assist proxy base. The getters read the player's camp,
/// birth position and mAssistInfo, and the setters write the target and grid index back onto the
/// player. Entering places the hidden avatar directly on the skill cast position and plays an enter
/// effect. Quitting sets the Quit status, resets the moving timer, deactivates the avatar object
/// and plays a quit effect. Movement timing and status live in base-class fields.
/// </summary>
public class NormalAssistGeneralProxy : AssistGeneralProxyBase
{
    /// <summary>
    /// Keeps its own typed reference beside the base's, and registers itself as the player's mProxy
    /// so the player can reach it.
    /// </summary>
    public NormalAssistGeneralProxy(Match.MatchNormalAssistPlayer player) : base(player)
    {
        this.mPlayer = player;
        this.mPlayer.mProxy = this;
    }

    public override MatchSkill GetAssistSkill()
    {
        return this.mPlayer.mAssistInfo.mSkill;
    }

    public override Match.PlayerCamp GetCamp()
    {
        return this.mPlayer.mCamp;
    }

    public override UnityEngine.Vector2 GetBornPos()
    {
        return this.mPlayer.mBornPos;
    }

    public override float GetAttackDis()
    {
        return this.mPlayer.mAssistInfo.mAttackDis;
    }

    public override GeneralPositionType GetPosType()
    {
        return this.mPlayer.mAssistInfo.mPosType;
    }

    public override GeneralsType GetGeneralsType()
    {
        return this.mPlayer.mAssistInfo.mGeneralsTemplate.mType;
    }

    /// <summary>
    /// The start and cast positions are equal, so there is no distance to travel. mCurPos is set
    /// before SyncAppearanPosByLogicPos so that the hidden avatar moves to the cast position
    /// instead of staying at its old spot.
    /// </summary>
    private void MonsterAssistEnter(UnityEngine.Vector2 skillCastPos)
    {
        this.mSkillCastPos = skillCastPos;
        this.mStartPos = this.mSkillCastPos;
        this.mMovingDuration = 800f;
        this.mMovingTimer = 0f;
        this.mSkillPlayer.mCurPos = this.mSkillCastPos;
        this.mSkillPlayer.SyncAppearanPosByLogicPos();
        this.mSkillPlayer.AvatarCtrl.Appearance.avatarVisible = false;
        this.mSkillPlayer.AvatarCtrl.Appearance.shadowVisible = false;
        ArtSharedDll.VisualBuffInfo info = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.monsterAssistEnterBuff);
        this.mSkillPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(info);
    }

    private void NormalAssistEnter(UnityEngine.Vector2 skillCastPos)
    {
        this.mSkillCastPos = skillCastPos;
        this.mStartPos.y = this.mSkillCastPos.y;
        this.mStartPos.x = 13 * ((this.GetCamp() != Match.PlayerCamp.PC_USER) ? 1 : -1);
        this.mMovingDuration = (UnityEngine.Vector2.Distance(this.mSkillCastPos, this.mStartPos) * 1000f) / 20f;
        this.mMovingTimer = 0f;
        this.mSkillPlayer.AvatarCtrl.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
    }

    public override AssistSelectTargetType GetAssistType()
    {
        return this.mPlayer.mAssistInfo.mAssistType;
    }

    public override Match.LogicPlayer GetSkillTarget()
    {
        return this.mPlayer.mTargetPlayer;
    }

    public override void SetGridIndex(int grid)
    {
        this.mPlayer.mGridIndex = grid;
    }

    public override void SetSkillTarget(Match.LogicPlayer skillTarget)
    {
        this.mPlayer.mTargetPlayer = skillTarget;
    }

    public override void StartQuit()
    {
        this.mAssistStatus = AssistStatus.Quit;
        this.mMovingTimer = 0f;
        this.mSkillPlayer.AvatarCtrl.gameObject.SetActive(false);
        ArtSharedDll.VisualBuffInfo info = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.monsterAssistQuitBuff);
        this.mSkillPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(info);
    }

    /// <summary>
    /// Every generals type ends in MonsterAssistEnter; any type other than the two assist types is
    /// logged as an error first.
    /// </summary>
    public override void StartRunToSkillCastPos(UnityEngine.Vector2 skillCastPos)
    {
        if (this.GetGeneralsType() == GeneralsType.GT_NormalAssist)
        {
            this.MonsterAssistEnter(skillCastPos);
        }
        else if (this.GetGeneralsType() == GeneralsType.GT_MonsterAssist)
        {
            this.MonsterAssistEnter(skillCastPos);
        }
        else
        {
            LogWrapper.LogError("normal assist has type : " + this.GetGeneralsType());
            this.MonsterAssistEnter(skillCastPos);
        }
    }

    private Match.MatchNormalAssistPlayer mPlayer;
}
