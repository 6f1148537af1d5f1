/*
 * Controls a weapon attached to an avatar: Init parents it under the owner's fabao dummy, hidden
 * and without a shadow, and starts Idle. The owner drives DoUpdate, and skills and pauses reach it
 * through AvatarController. ChangeOwner re-attaches it after the owner's appearance changes.
 */
using UnityEngine;
using ArtSharedDll;
using UnityExtension;

public class MagicWeaponController : MonoBehaviour {
    public AvatarController ownerAvatar { get; private set; }
    public AvatarAppearance appearance { get; private set; }
    
    private CombinedAnimationState mCurAnimState = null;

    public Transform[] _dummyObjAtkArray;

    public void Init(AvatarController owner, bool isplayer, AvatarAppearanceData appData) {
        ownerAvatar = owner;
        // Uses the owner's current appearance, so the owner must be initialised first.
        transform.SetParentAndClearLocal(owner.Appearance.dummyTfFabao,true);

        appearance = this.GetComponent<AvatarAppearance>() as AvatarAppearance;
        appearance.Init(appData, !isplayer, owner.Appearance, owner);

        // Stays hidden until AvatarController.PlaySkill shows it for a weapon skill.
        appearance.avatarVisible = false;
        appearance.shadowEnabled = false;
        PlayAnim(AvatarAnim.Idle.ToString());
    }

    public void DoUpdate(float dt) {
        appearance.UpdateAvatar(dt, true);
        // States with a skill are not advanced here.
        if((mCurAnimState != null) && (!mCurAnimState.HasSkill())) {
            mCurAnimState.Update(dt);
        }
    }

    //这里不受avatar.update的影响, 要手动触发
    public CombinedAnimationState PlayAnim(string animClipName, VisualSkillInfo vskl = null, float forceLen = -1) {
        if (animClipName == null) {
            return null;
        }
        if (appearance.HasCombinedAnimation(animClipName)) {
            mCurAnimState = appearance.PlayConbinedAnimation(appearance.GetCombinedAnimation(animClipName), vskl, float.MaxValue, forceLen);
            return mCurAnimState;
        }

        return null;
    }

    public void Die() {
        appearance.StartAlphaFade();
    }

    public void SetPauseState(bool pause) {
        foreach (AnimationState animState in appearance._avatarAnimation) {
            // Resuming sets speed to 1 and not to any earlier speed.
            animState.speed = pause ? 0 : 1;
        }
    }

    public void ChangeOwner(AvatarController owner) {
        ownerAvatar = owner;
        transform.SetParentAndClearLocal(owner.Appearance.dummyTfFabao);
        // Also links the weapon appearance to the owner's new appearance as its parent appearance.
        appearance.SetParentAppearance(owner.Appearance);
    }
}
