/*
 * Base class that scripts an assist general's appearance in a match. A caller ticks Update, which
 * moves mAssistStatus from Moving (interpolating the SkillPlayer from mStartPos to mSkillCastPos),
 * to Skill (one cast on arrival), and then through WaitToQuit, Quit and Destroy. Subclasses supply
 * the target, skill, camp, positions and the abstract StartQuit, which Update calls when the
 * approach or the wait ends. Each state except Destroy advances the shared mMovingTimer by a fixed
 * step per call, so timings are counted in Update calls rather than in real time.
 */
using UnityEngine;
using Match;

public abstract class AssistGeneralProxyBase
{
    public enum AssistStatus 
    {
        Moving,
        Skill,
        WaitToQuit,
        Quit,
        Destroy,
    }

    /// <summary>
    /// Fixed amount added to mMovingTimer on each Update call, not scaled by frame time. For
    /// example, with mMovingDuration 100 the move ends on the sixth call, when the timer reaches
    /// 120.
    /// </summary>
    protected const float MovingSpeed = 20.0f;
    protected AssistStatus mAssistStatus;
    protected SkillPlayer mSkillPlayer;
    protected Vector2 mSkillCastPos;
    protected Vector2 mStartPos;
    protected float mMovingTimer;
    protected float mMovingDuration;
    public abstract AssistSelectTargetType GetAssistType(); 
    public abstract void SetGridIndex(int grid); 
    public abstract void SetSkillTarget(LogicPlayer skillTarget); 
    public abstract LogicPlayer GetSkillTarget();
    public abstract MatchSkill GetAssistSkill(); 
    public abstract PlayerCamp GetCamp();
    public abstract Vector2 GetBornPos();
    public abstract float GetAttackDis();
    public abstract GeneralPositionType GetPosType();
    public abstract GeneralsType GetGeneralsType();
    public abstract void StartQuit();
    public abstract void StartRunToSkillCastPos(Vector2 skillCastPos);

    public AssistGeneralProxyBase(SkillPlayer sp)
	{
        mSkillPlayer = sp;
	}

    public SkillPlayer GetSkillPlayer() 
    {
        return this.mSkillPlayer;
    }

    /// <summary>
    /// Resets mMovingTimer to zero so the WaitToQuit count in Update starts fresh, and switches the
    /// avatar to idle while it waits.
    /// </summary>
    public void ReadyToQuit() 
    {
        this.mAssistStatus = AssistStatus.WaitToQuit;
        this.mMovingTimer = 0.0f;
        var avatar = this.mSkillPlayer.AvatarCtrl;
        avatar.PlayAnim(AvatarAnim.Idle.ToString(), null, false, false);
    }

    /// <summary>
    /// Shows the avatar and shadow before checking the target, so they become visible even when no
    /// skill is cast. Returns false without casting if the target is already dead.
    /// </summary>
    private bool UseAssistSkill() 
    {
        var avatar = this.mSkillPlayer.AvatarCtrl;
        avatar.Appearance.avatarVisible = true;
        avatar.Appearance.shadowVisible = true;
        if (this.GetSkillTarget().IsDead())
        {
            return false;
        }
        this.mSkillPlayer.UseSkill(
            this.GetAssistSkill(), this.GetSkillTarget());
        return true;
    }

    public bool Update() 
    {
        if (this.mAssistStatus == AssistStatus.Moving)
        {
            // A target that dies during the move cancels the approach and goes straight to
            // StartQuit, so no skill is cast.
            if (this.GetSkillTarget().IsDead())
            {
                StartQuit();
            }
            else
            {
                this.mMovingTimer += AssistGeneralProxyBase.MovingSpeed;
                // The test is strictly greater: when the timer equals the duration, the Lerp
                // branch places the player exactly at the cast position, and only the next call
                // switches to Skill.
                if (this.mMovingTimer > this.mMovingDuration)
                {
                    // Snaps to the exact cast position because the last Lerp step may have stopped
                    // short, then syncs the visual position from the logic position.
                    this.mSkillPlayer.mCurPos = this.mSkillCastPos;
                    this.mSkillPlayer.SyncAppearanPosByLogicPos();
                    this.mAssistStatus = AssistStatus.Skill;
                    this.UseAssistSkill();
                }
                else
                {
                    this.mSkillPlayer.mCurPos = Vector2.Lerp(this.mStartPos,
                        this.mSkillCastPos, this.mMovingTimer / this.mMovingDuration);
                    this.mSkillPlayer.SyncAppearanPosByLogicPos();
                }
            }
        }
        else if (this.mAssistStatus == AssistStatus.WaitToQuit)
        {
            this.mMovingTimer += AssistGeneralProxyBase.MovingSpeed;
            // With the 20-per-call step, this ends 21 calls after ReadyToQuit, with the timer at
            // 420.
            if (this.mMovingTimer > 400f)
            {
                this.StartQuit();
            }
        }
        else if (this.mAssistStatus == AssistStatus.Quit)
        {
            this.mMovingTimer += AssistGeneralProxyBase.MovingSpeed;
            // Counts on from the timer's current value. Starting from zero, this takes 50 calls
            // (20 × 50 = 1000).
            if (this.mMovingTimer >= 1000)
            {
                this.mAssistStatus = AssistStatus.Destroy;
            }
        }
        else if (this.mAssistStatus == AssistStatus.Destroy)
        {
            // Stops the skill and destroys the avatar one call after the Quit wait ends. Returning
            // true is the only signal that the proxy is finished.
            this.mSkillPlayer.StopUseSkill();
            this.mSkillPlayer.AvatarCtrl.Destroy();
            return true;
        }
        return false;
    }
}
