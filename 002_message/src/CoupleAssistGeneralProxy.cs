/*
 * Exposes a couple-assist player through the AssistGeneralProxyBase interface, and shows and hides
 * its model when it enters or leaves. Most getters and setters read or write fields on the wrapped
 * MatchCoupleAssistPlayer, many of them from its mBaseInfo. The constructor links the player and
 * proxy to each other. StartRunToSkillCastPos and StartQuit work on the base class's timing fields
 * and mSkillPlayer's avatar, and each triggers a visual buff effect looked up through the
 * IGenerals module.
 */
using Match;
using ArtSharedDll;
using UnityEngine;

public class CoupleAssistGeneralProxy : AssistGeneralProxyBase
{
    MatchCoupleAssistPlayer mPlayer;

    public CoupleAssistGeneralProxy(MatchCoupleAssistPlayer player) : base(player)
    {
        // Both references are set here, so the player can reach this proxy through mProxy as soon
        // as construction ends.
        mPlayer = player;
        mPlayer.mProxy = this;
    }

    public override AssistSelectTargetType GetAssistType()
    {
        return mPlayer.mBaseInfo.mAssistType;
    }

    public override void SetGridIndex(int grid)
    {
        mPlayer.mGridIndex = grid;
    }

    public override void SetSkillTarget(LogicPlayer skillTarget)
    {
        mPlayer.mTargetPlayer = skillTarget;
    }

    public override LogicPlayer GetSkillTarget()
    {
        return mPlayer.mTargetPlayer;
    }

    public override MatchSkill GetAssistSkill()
    {
        return mPlayer.mBaseInfo.mSkill;
    }

    public override PlayerCamp GetCamp()
    {
        return mPlayer.mCamp;
    }

    public override Vector2 GetBornPos()
    {
        return mPlayer.mBornPos;
    }
    public override float GetAttackDis()
    {
        return mPlayer.mBaseInfo.mAttackDis;
    }
    public override GeneralPositionType GetPosType()
    {
        return mPlayer.mBaseInfo.mPosType;
    }

    public override GeneralsType GetGeneralsType()
    {
        return mPlayer.mBaseInfo.mGeneralsTemplate.mType;
    }

    /// <summary>
    /// The player is placed straight at the cast position. mStartPos is set to the same point, so
    /// any movement from start to cast position covers zero distance over the 800 ms duration.
    /// </summary>
    public override void StartRunToSkillCastPos(Vector2 skillCastPos)
    {
        mSkillCastPos = skillCastPos;
        mStartPos = mSkillCastPos;

        mMovingDuration = 800f;
        mMovingTimer = 0;

        // The logic position is set first, then the appearance is synced from it, so the model
        // starts at the cast point.
        mSkillPlayer.mCurPos = mSkillCastPos;
        mSkillPlayer.SyncAppearanPosByLogicPos();

        // 隐藏模型临时接受平滑
        mSkillPlayer.AvatarCtrl.Appearance.avatarVisible = false;
        mSkillPlayer.AvatarCtrl.Appearance.shadowVisible = false;

        VisualBuffInfo info = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.coupleAssistEnterBuff);
        mSkillPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(info);
    }

    /// <summary>
    /// The avatar's game object is deactivated before the quit effect is triggered on its
    /// Appearance.
    /// </summary>
    public override void StartQuit()
    {
        mAssistStatus = AssistStatus.Quit;
        mMovingTimer = 0;

        mSkillPlayer.AvatarCtrl.gameObject.SetActive(false);

        VisualBuffInfo info = GameApp.Inst.ModuleMgr.GetModule<IGenerals>().GetVisualBuffInfo(HardcodedResources.coupleAssistQuitBuff);
        mSkillPlayer.AvatarCtrl.Appearance.TriggerTransformEffect(info);
    }
}
