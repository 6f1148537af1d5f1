/*
 * Runs the in-battle HUD. On open it reads the home team's main player from the match parameters
 * and fills four manual skill buttons: three magic weapon slots and one pet slot. It then points
 * the match logic's callback fields at its own handlers and panel methods, so the logic can push
 * time, damage, cooldown, readiness and match-end events to the screen. Button clicks go the other
 * way: they call into the logic to cast skills, change speed, toggle auto fight, skip, or advance
 * a round, and speed and auto choices are saved per match type in local settings. SetParam must
 * run before the view opens, because OnOpenView reads mParam at once.
 */
using System;
using System.Collections;
using Match;
using System.Collections.Generic;
using ArtSharedDll;
using UnityEngine;
using UnityExtension;

public class BattlePanelController : GameUIController
{
    /// <summary>
    /// Player level needed before the speed button can leave 1x outside the battle simulator. It is
    /// also inserted into the speed tip text shown when the speed cannot change.
    /// </summary>
    const int OPENSPEED2_LEVEL = 6;
    /// <summary>
    /// Set by SetParam before the view opens and read throughout. The as-cast leaves it null if
    /// SetParam receives any other type.
    /// </summary>
    private MatchStateParam mParam;
    private BattlePanel2 mPanel;
    private MatchSceneManager mMatchSceneMgr;
    private MatchLogicManager mLogic;
    /// <summary>
    /// Count of the main player's magic skill entries, captured on open. It stays 0 when there is
    /// no main player. UpdateNextSkillPowerupStatus hides its prompt when this is below 2.
    /// </summary>
    private int mMagicWeaponCount;

    protected override void OnOpenView()
    {
        mMatchSceneMgr = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
        mLogic = mMatchSceneMgr._Logic;

        mPanel = GameView<BattlePanel2>();
        
        mMagicWeaponCount = 0;
        // With no main player, no skill button is initialized and no gesture handler is attached,
        // but the panel data, callbacks and buttons below are still wired.
        var mp = mParam.mHomeTeam.mRound.mMainPlayer;
        if (mp != null)
        {
            mMagicWeaponCount = mp.mMagicSkill.Count;
            // The three lists are projected from the same entries, so index i in each refers to
            // the same magic skill. InitManualSkillBtn relies on this alignment to pair a skill
            // with its icon and quality.
            var skls = new List<MatchSkill>(mp.mMagicSkill.ConvertAll(info => info.mSkill));
            var icons = new List<string>(mp.mMagicSkill.ConvertAll(info => info.mPicName));
            var qualitys = new List<int>(mp.mMagicSkill.ConvertAll(info => info.mQua));
            // Button indices 0, 1 and 2 must match the God, Buddha and Monster order used by
            // GetCardUnitBySkillType. Otherwise cooldown and readiness updates would reach the
            // wrong button.
            InitManualSkillBtn(0, SkillType.ST_MagicWeaponGod, CardUnit.SlotType.Xian, skls, icons, qualitys, mp.mMagicBase);
            InitManualSkillBtn(1, SkillType.ST_MagicWeaponBuddha, CardUnit.SlotType.Fo, skls, icons, qualitys, mp.mMagicBase);
            InitManualSkillBtn(2, SkillType.ST_MagicWeaponMonster, CardUnit.SlotType.Mo, skls, icons, qualitys, mp.mMagicBase);

            // The lists are reused for the pet slot. After clearing, they hold at most one entry,
            // so a pet without a skill gets a button initialized with null info.
            skls.Clear();
            icons.Clear();
            qualitys.Clear();

            if (mp.mPetInfo != null && mp.mPetInfo.mSkill != null)
            {
                skls.Add(mp.mPetInfo.mSkill.mSkill);
                icons.Add(mp.mPetInfo.mSkill.mPic);
                qualitys.Add(mp.mPetInfo.mSkill.mQua);
            }
            InitManualSkillBtn(3, SkillType.ST_PetManual, CardUnit.SlotType.Pet, skls, icons, qualitys, mp.mMagicBase);
            mPanel._mpCountStyle.SetValue(mp.mMagicBase);

            // In auto-only matches no long-press handler is attached, so the manual buttons never
            // reach OnClickManualSkillBtn.
            if (!mParam.IsAutoOnly)
            {
                for (int i = 0; i < 4; i++)
                {
                    var dir = mPanel._manualSkillBtns[i].gameObject.GetComponent<UIGestureDirection>();
                    if (dir != null)
                    {
                        // Both outcomes of the long-press flag cast through OnClickManualSkillBtn
                        // with the released button's object.
                        dir.longPressUpHandler = (tri, go) =>
                            {
                                if (tri)
                                    OnClickManualSkillBtn(go);
                                else
                                    OnClickManualSkillBtn(go);
                            };
                    }
                    else
                    {
                        LogWrapper.LogError("UIGestureDirection is not found on manual skill button");
                    }
                }
            }
        }

        // The panel gets its data before the delegates are assigned, so callbacks from the logic
        // find a populated panel.
        mPanel.SetData(mParam, mMatchSceneMgr);
        // From here the logic drives the UI. Some delegates point at this controller, which
        // filters out the enemy side first, and others point straight at panel methods.
        mLogic.mOnMatchEndUICb = OnMatchEnd;
        mLogic.mOnSetSkillNameLabel = mPanel.SetSkillNameLabel;
        mLogic.mOnTimeChange = SetTime;
        mLogic.mOnSetDamage = mPanel.SetDamage;
        mLogic.mOnSetPause = mPanel.SetSkillPause;
        mLogic.mOnClickNextBtn = OnClickNext;
        mLogic.mOnShowNextBtn = mPanel.ShowNextBtn;
        mLogic.mOnUpdateManualSkillCD = UpdateManualSkillCD;
        mLogic.magicPowerChanged = mPanel.UpdateMagicPower;
        mLogic.activeSkillUsed = UpdateMagicSkillUsedStatus;
        mLogic.activeSkillIsReady = UpdateMagicSkillReadyStatus;
        mLogic.nextSkillPowerup = UpdateNextSkillPowerupStatus;
        mLogic.playAbsorbDropItemAnimation = mPanel.PlayAbsorbDropItemAnimation;
        mLogic.mOnBossHpChange = mPanel.OnBossHpChange;

        // Both calls push the starting state into the logic as well as the UI, so the battle
        // begins at the parameter's speed and auto mode.
        SetBattleSpeed(mParam.mPlaySpeed);
        SetAutoFight(mParam.IsAutoOnly, mParam.mAutoBattle);

        // EventDelegate.Set replaces whatever onClick handlers the buttons already had, so
        // reopening the view does not stack duplicate handlers.
        EventDelegate.Set(mPanel._pauseBtn.onClick, OnClickPauseBtn);
        EventDelegate.Set(mPanel._nextStageBtn.onClick, OnClickNext);
        EventDelegate.Set(mPanel._speedBtn.onClick, OnClickPlaySpeed);
        EventDelegate.Set(mPanel._skipBtn.onClick, OnClickSkipBtn);
        EventDelegate.Set(mPanel._autoBtn.onClick, OnclickAutoBtn);
        // The base open runs before the story check, which may hide the pause, auto and speed
        // controls when a guide is active.
        base.OnOpenView();
        CheckOpenMatchStory();
    }

	protected override void OnCloseView ()
	{
        // These delegates were assigned in OnOpenView; nulling them stops the logic from calling
        // into this controller after the view closes.
        mLogic.mOnMatchEndUICb = null;
        mLogic.mOnSetSkillNameLabel = null;
        mLogic.mOnTimeChange = null;
        mLogic.mOnSetDamage = null;
        mLogic.mOnSetPause = null;
        mLogic.mOnClickNextBtn = null;
        mLogic.mOnShowNextBtn = null;
        mLogic.mOnUpdateManualSkillCD = null;
        mLogic.magicPowerChanged = null;
        mLogic.activeSkillUsed = null;
        mLogic.activeSkillIsReady = null;
        mLogic.nextSkillPowerup = null;
        mLogic.playAbsorbDropItemAnimation = null;
        base.OnCloseView();
	}

    /// <summary>
    /// The story opens when the scene's story list has an entry for this level, and either a guide
    /// is active or the parameters do not ask to ignore non-guide stories. For example, a story
    /// exists, no guide, ignore flag true: no story and no log.
    /// </summary>
    void CheckOpenMatchStory()
    {
        bool showMatchStory = mMatchSceneMgr.matchStory.levelStories.Find(p => p.levelId == mParam.mLevelId) != null;
        bool haveGuide = GameLocalSetting.haveNewGuide;
        if (haveGuide)
        {
            var ctrl = GetController<GameGuideController>(GameViewTag.gameGuide);
            // A groupIndex of -1 means the guide is treated as inactive even though the local flag
            // says a guide exists.
            if (ctrl.groupIndex == -1)
            {
                haveGuide = false;
            }
        }
        bool ignoreMatchStoryNonGuide = mParam.ignoreNonGuideMatchStory;
        if (showMatchStory && (haveGuide || !ignoreMatchStoryNonGuide))
        {
            GetController<MatchStoryController>(GameViewTag.matchStory).SetViewActive(true);
        }
        else
        {
            // An active guide without a story for this level is logged but does not stop the
            // match.
            if (haveGuide)
            {
                LogWrapper.LogError("no match story in guide for levelid " + mParam.mLevelId);
            }
        }

        // During a guide the pause, auto and speed controls are hidden and the speed is forced to
        // 1x.
        if (haveGuide)
            GuideSetIrrelevantUIVisible(false);
    }

    /// <summary>
    /// Uses the first skill whose type equals st. The same index i selects the icon and quality
    /// from the parallel lists. If no skill matches, the button gets null info. A btnId beyond the
    /// button array is logged and that button is left untouched.
    /// </summary>
    void InitManualSkillBtn(int btnId, SkillType st, CardUnit.SlotType slotType, List<MatchSkill> skills, List<string> iconPaths, List<int> qualitys, int initMPValue)
    {
        if (btnId >= mPanel._manualSkillBtns.Length)
        {
            LogWrapper.LogError("no manual skill btn found, id : " + btnId);
            return;
        }
        for (int i = 0; i < skills.Count; i++)
        {
            MatchSkill skill = skills[i];
            if (skill.mType == st)
            {
                CardUnit.CardUIInfo info = new CardUnit.CardUIInfo();
                info.coolDownDuration = skill.mCd;
                if (slotType != CardUnit.SlotType.Pet)
                {
                    // An icon name such as "abc" becomes "UI/MagicWeaponIcon/abc". In the pet
                    // branch it becomes "UI/PetIcon/abc_skill". When the icon list is shorter, the
                    // path is left unset.
                    if (i < iconPaths.Count)
                        info.iconPath = "UI/MagicWeaponIcon/" + iconPaths[i];
                }
                else
                {
                    if (i < iconPaths.Count)
                        info.iconPath = "UI/PetIcon/" + iconPaths[i] + "_skill";
                }
                info.magicPowerRequired = skill.mNeedMagic;
                info.slotType = slotType;
                info.useCountToTransform = skill.mUseCanTransferCount;
                info.SklId = skill.mId;
                info.quality = qualitys[i];
                mPanel._manualSkillBtns[btnId].Init(slotType, info, initMPValue);
                // Returning here means later skills of the same type are ignored, and the
                // null-info Init below is skipped.
                return;
            }
        }
        mPanel._manualSkillBtns[btnId].Init(slotType, null, initMPValue);
    }

    /// <summary>
    /// Enemy cooldowns are ignored. The mask is on while timeLeft is above zero, and the shown
    /// value is truncated, so 2.7 seconds displays as 2.
    /// </summary>
    void UpdateManualSkillCD(bool isplayer, SkillType st, float timeLeft)
    {
        if (!isplayer)
        {
            return;
        }

        // At exactly 0 the mask turns off, which marks the end of the cooldown.
        bool enable = timeLeft > 0;
        CardUnit cardUnit = GetCardUnitBySkillType(st);
        if (cardUnit != null)
        {
            cardUnit.UpdateCoolDownMask(enable, (int)timeLeft);
        }
    }

    void SetAutoFight(bool autoOnly, bool isAuto)
    {
        // Auto-only forces auto fight on whatever isAuto says. The lock icon shows only in that
        // case.
        mLogic.IsAutoFight = autoOnly ? true : isAuto;
        mPanel._autoFx.gameObject.SetActive(mLogic.IsAutoFight);
        mPanel._autoLock.gameObject.SetActive(autoOnly);
    }

    public void SetParam(object param)
    {
        mParam = param as MatchStateParam;
    }

    /// <summary>
    /// Casting needs the logic's permission for the user's main player. A button that is not ready
    /// blinks its magic-power label instead of casting, and a usable one maps its slot type to a
    /// skill type and casts.
    /// </summary>
    void OnClickManualSkillBtn(GameObject go)
    {
        CardUnit unit = go.GetComponent<CardUnit>();
        
        if (mLogic.CanCastActiveSkill(PlayerCamp.PC_USER, MatchPlayerType.MPT_Main))
        {
            if (unit.NotReady)
            {
                var shakeAlpha = unit.mpRequired.GetComponent<TweenAlpha>();
                // A blink already running is left alone, so repeated taps do not restart it.
                if (shakeAlpha == null || !shakeAlpha.enabled)
                {
                    shakeAlpha = TweenAlpha.Begin(unit.mpRequired.gameObject, 0.2f, 0);
                    shakeAlpha.animationCurve = new AnimationCurve();
                    // Eleven keys at times 0, 0.1 … 1.0 with values 0, 1, 0, 1 …, so over the
                    // one-second duration the label flickers five times and ends at 0.
                    for (int i = 0; i < 11;++i)
                        shakeAlpha.animationCurve.AddKey(0.1f * i, i%2);
                    shakeAlpha.duration = 1f;
                    shakeAlpha.PlayForward();
                }
            }
            else if (unit != null && unit.Usable)
            {
                // The Buddha default covers any slot type not listed below.
                SkillType st = SkillType.ST_MagicWeaponBuddha;
                if (unit.GetSlotType() == CardUnit.SlotType.Xian)
                    st = SkillType.ST_MagicWeaponGod;
                else if (unit.GetSlotType() == CardUnit.SlotType.Fo)
                    st = SkillType.ST_MagicWeaponBuddha;
                else if (unit.GetSlotType() == CardUnit.SlotType.Mo)
                    st = SkillType.ST_MagicWeaponMonster;
                else if (unit.GetSlotType() == CardUnit.SlotType.Pet)
                    st = SkillType.ST_PetManual;
                // The first argument is true for every slot except the pet slot.
                mLogic.UsePlayerSkill2(!unit.IsPetSlot, st);
                MatchSceneManager.PauseHpText(true);
            }
        }
    }

    void OnClickPauseBtn()
    {
        // The pause view opens only after the scene manager reports it is initialized.
        if (mMatchSceneMgr.Initialized)
        {
            BattlePauseController pause_ctrl = GetController<BattlePauseController>(GameViewTag.battlePause);
            pause_ctrl.SetViewActive(true);
        }
    }

    /// <summary>
    /// Restarts the tween from its start and formats the percentage with one decimal, so 10 shows
    /// as "10.0%". It returns the tween's duration so the caller knows how long the display lasts.
    /// </summary>
    public float ShowXianLvHuiXieUI(float addHpPercentValue, string portrait)
    {
        mPanel._xianLvHuiXueRoot.enabled = true;
        mPanel._xianLvHuiXueRoot.ResetToBeginning();
        mPanel._xianLvHuiXueRoot.PlayForward();
        mPanel._xianLvHuiXueValueLabel.text = string.Format("{0:F1}%", addHpPercentValue);
        return mPanel._xianLvHuiXueRoot.duration;
    }

    /// <summary>
    /// Fixed mapping that mirrors the button order set up in OnOpenView. Any other skill type is
    /// logged and yields null, which callers must check.
    /// </summary>
    CardUnit GetCardUnitBySkillType(SkillType st)
    {
        if (st == SkillType.ST_MagicWeaponGod)
            return mPanel._manualSkillBtns[0];
        else if (st == SkillType.ST_MagicWeaponBuddha)
            return mPanel._manualSkillBtns[1];
        else if (st == SkillType.ST_MagicWeaponMonster)
            return mPanel._manualSkillBtns[2];
        else if (st == SkillType.ST_PetManual)
            return mPanel._manualSkillBtns[3];
        LogWrapper.LogError("no manual skill ui for " + st);
        return null;
    }

    /// <summary>
    /// When setting the used count reports a transformation, the used-count display is hidden on
    /// the other two magic weapon buttons. The pet button is never touched here.
    /// </summary>
    public void UpdateMagicSkillUsedStatus(bool isplayer, SkillType st, int usedCnt)
    {
        if (!isplayer)
            return;

        CardUnit cardUnit = GetCardUnitBySkillType(st);
        if (cardUnit != null)
        {
            bool transformed = cardUnit.SetMagicWeaponCurrentUsedCount(usedCnt);
            if (transformed)
            {
                CardUnit weapon = GetCardUnitBySkillType(SkillType.ST_MagicWeaponBuddha);
                if (weapon != null && weapon != cardUnit)
                    weapon.SetUsedCountVisible(false);
                weapon = GetCardUnitBySkillType(SkillType.ST_MagicWeaponGod);
                if (weapon != null && weapon != cardUnit)
                    weapon.SetUsedCountVisible(false);
                weapon = GetCardUnitBySkillType(SkillType.ST_MagicWeaponMonster);
                if (weapon != null && weapon != cardUnit)
                    weapon.SetUsedCountVisible(false);
            }
        }
    }

    /// <summary>
    /// Reached from the next-stage button, from the logic's mOnClickNextBtn, and when auto is
    /// switched on while the logic waits. Progress moves to CurrentRound + 1 before the scene plays
    /// the next round.
    /// </summary>
    void OnClickNext()
    {
        mPanel._progressCtrl.SetStageProgress(mLogic.CurrentRound + 1);
        mPanel.ShowNextBtn(false);
        mMatchSceneMgr.PlayNext();
    }

    /// <summary>
    /// A missing style component logs and returns before the logic's speed is set, so the logic
    /// keeps its previous speed.
    /// </summary>
    void SetBattleSpeed(BattlePlaySpeed speed)
    {
        var style = mPanel._speedBtn.gameObject.GetComponent<BattlePlaySpeedUIStyle>();
        if (style == null)
        {
            LogWrapper.LogError("BattlePlaySpeedUIStyle is not found");
            return;
        }
        // 2x and 3x share the x2 style. Any other speed leaves the style as it was but is still
        // passed to the logic.
        switch (speed)
        {
            case BattlePlaySpeed.Speed_1x:
                style.styleState = BattlePlaySpeedUIStyle.State.x1.ToString();
                break;
            case BattlePlaySpeed.Speed_2x:
            case BattlePlaySpeed.Speed_3x:
                style.styleState = BattlePlaySpeedUIStyle.State.x2.ToString();
                break;
        }

        mLogic.SetBattlePlaySpeed(speed);
    }

    void OnClickSkipBtn()
    {
        // MatchEndRoutine reads this flag: it then skips its end delay and unlocks the UI that
        // LockUI below holds.
        mParam.EnableSuperSpeed = true;
        EffectFactory.EnableEffect = false;
        mLogic.SetBattlePlaySpeed(BattlePlaySpeed.Speed_boost);
        mPanel._skipMask.gameObject.SetActive(true);
        mPanel.mSkipMaskLabelTimeCounter = 0;

        // Every control is hidden during the skip, which also turns IndirectCloseView into a no-op
        // because the pause button is inactive.
        mPanel._pauseBtn.gameObject.SetActive(false);
        mPanel._progressCtrl.gameObject.SetActive(false);
        mPanel._speedBtn.gameObject.SetActive(false);
        mPanel._skipBtn.gameObject.SetActive(false);
        mPanel._autoBtn.gameObject.SetActive(false);
        mPanel._ReplayLabel.gameObject.SetActive(false);
        mPanel._sumDamage.gameObject.SetActive(false);
        mPanel._sumDamageTitle.gameObject.SetActive(false);
        mPanel._bottomRoot.gameObject.SetActive(false);

        LockUI();
    }

    void OnClickPlaySpeed()
    {
        // When NextSpeed returns the current speed, nothing changes and the player sees the
        // unlock-level tip.
        var curSpeed = mLogic.GetBattlePlaySpeed();
        var nSpeed = NextSpeed(curSpeed);
        if (nSpeed == curSpeed)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.BattleSpeedTips, OPENSPEED2_LEVEL));
            return;
        }
        SetBattleSpeed(nSpeed);
        // Normal PVE keeps its own speed setting. A speed other than 1x or 2x leaves it unchanged
        // but still saves.
        if (mParam.mType == MatchType.MT_NormalPve)
        {
            if (nSpeed == BattlePlaySpeed.Speed_1x)
            {
                GameLocalSetting.PVESpeed = 1;
            }
            else if (nSpeed == BattlePlaySpeed.Speed_2x)
            {
                GameLocalSetting.PVESpeed = 2;
            }
            GameLocalSetting.SaveSetting();
        }
        else
        {
            // Other match types store the value in their pveSpeeds slot. Types not listed change
            // nothing but still save.
            int settingSpeed = GenSettingSpeed(nSpeed);
            switch (mParam.mType)
            {
                case MatchType.MT_Arena:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_PK] = settingSpeed;
                    break;
                case MatchType.MT_SnatchTreasure_User:
                case MatchType.MT_SnatchTreasure_Npc:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_Treasure] = settingSpeed;
                    break;
                case MatchType.MT_MoneySpinner:
                case MatchType.MT_ExpPanda:
                case MatchType.MT_ExpTreasure:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_Activity] = settingSpeed;
                    break;
                case MatchType.MT_TowerNormal:
                case MatchType.MT_TowerMystic:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_Tower] = settingSpeed;
                    break;
                case MatchType.MT_WorldBoss:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_WorldBoss] = settingSpeed;
                    break;
                case MatchType.MT_MagicWeaponDuplicate:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_MagicWeaponSecret] = settingSpeed;
                    break;
                case MatchType.MT_FriendChallenge:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_FriendChallenge] = settingSpeed;
                    break;
                case MatchType.MT_FactionDuplicate:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.SPEED_FactionDuplicate] = settingSpeed;
                    break;
                case MatchType.MT_CatchMonsterDuplicate:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.CatchMonsterDuplicate] = settingSpeed;
                    break;
                case MatchType.MT_PetDuplicate:
                    GameLocalSetting.pveSpeeds[(int)SettingSpeedType.PetDuplicate] = settingSpeed;
                    break;
            }
            GameLocalSetting.SaveSetting();
        }
    }

    /// <summary>
    /// 1x maps to 1 and 2x to 2. Any other speed, such as 3x or boost, is stored as 1.
    /// </summary>
    int GenSettingSpeed(BattlePlaySpeed nSpeed)
    {
        if (nSpeed == BattlePlaySpeed.Speed_1x)
        {
            return 1;
        }
        else if (nSpeed == BattlePlaySpeed.Speed_2x)
        {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// The battle simulator toggles between 1x and 2x with no level gate. Elsewhere, below level 6
    /// the result is always 1x. At level 6 or above, 1x and 2x toggle, while any other current
    /// speed is returned unchanged, which makes the caller show the tip.
    /// </summary>
    BattlePlaySpeed NextSpeed(BattlePlaySpeed curPlaySpeed)
    {
        BattlePlaySpeed playspeed = curPlaySpeed;
        if (mParam.mType == MatchType.MT_BattleSimulator)
        {
            if (curPlaySpeed == BattlePlaySpeed.Speed_1x)
            {
                playspeed = BattlePlaySpeed.Speed_2x;
            }
            else if (curPlaySpeed == BattlePlaySpeed.Speed_2x)
            {
                playspeed = BattlePlaySpeed.Speed_1x;
            }
        }
        else
        {
            int level = this.GetGameModule<IUser>().mUserInfo.mLevel;
            if (level < OPENSPEED2_LEVEL)
            {
                playspeed = BattlePlaySpeed.Speed_1x;
            }
            else if (curPlaySpeed == BattlePlaySpeed.Speed_1x)
            {
                playspeed = BattlePlaySpeed.Speed_2x;
            }
            else if (curPlaySpeed == BattlePlaySpeed.Speed_2x)
            {
                playspeed = BattlePlaySpeed.Speed_1x;
            }
        }
        return playspeed;
    }

    /// <summary>
    /// In auto-only matches the toggle is refused with a prompt naming the match type. Otherwise
    /// auto flips, and turning it on while the logic waits for the next match advances at once.
    /// </summary>
    void OnclickAutoBtn()
    {
        if (mParam.IsAutoOnly)
        {
            ShowMessageTip(string.Format(LanguageMgr.languageData.BattleAutoOnlyPrompt, GetMathTypeName()));
            return;
        }
        SetAutoFight(mParam.IsAutoOnly, !mLogic.IsAutoFight);
        if (mLogic.IsAutoFight)
        {
            if (mLogic.WaitPlayNextMatch())
                OnClickNext();
        }
        // The new state is saved under PVEAuto for normal PVE, or under the listed pveAutos slot
        // for other types. Unlisted types still save without change.
        if (mParam.mType == MatchType.MT_NormalPve)
        {
            GameLocalSetting.PVEAuto = mLogic.IsAutoFight;
            GameLocalSetting.SaveSetting();
        }
        else
        {
            switch (mParam.mType)
            {
                case MatchType.MT_TowerNormal:
                case MatchType.MT_TowerMystic:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_Activity] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_WorldBoss:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_WorldBoss] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_MoneySpinner:
                case MatchType.MT_ExpPanda:
                case MatchType.MT_ExpTreasure:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_Arena] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_MagicWeaponDuplicate:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_MagicWeapon] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_FactionDuplicate:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_FactionDuplicate] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_CatchMonsterDuplicate:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_CatchMonsterDuplicate] = mLogic.IsAutoFight;
                    break;
                case MatchType.MT_PetDuplicate:
                    GameLocalSetting.pveAutos[(int)SettingAutoType.AUTO_PetDuplicate] = mLogic.IsAutoFight;
                    break;
            }
            GameLocalSetting.SaveSetting();
        }
    }

    /// <summary>
    /// Tests substrings of the enum name. Any type whose name contains "Arena" or "SnatchTreasure"
    /// gets the localized name, and everything else gets the literal "pvp".
    /// </summary>
    string GetMathTypeName()
    {
        string matchType = mParam.mType.ToString();
        if (matchType.IndexOf("Arena") > -1)
        {
            return LanguageMgr.languageData.BattleTypeName_Area;
        }
        else if (matchType.IndexOf("SnatchTreasure") > -1)
        {
            return LanguageMgr.languageData.BattleTypeName_SnatchTreasure;
        }
        else
            return "pvp";
    }


    public void OnMatchEnd(bool isWin, MatchType type)
    {
        // The coroutine runs on the panel's MonoBehaviour, so it depends on that panel staying
        // active until QuitMatch.
        mPanel.StartCoroutine(MatchEndRoutine(isWin, type));
    }

    /// <summary>
    /// The default delay is 1 second. Types other than MoneySpinner, GuideShow, WorldBoss and
    /// FactionDuplicate show win or lose effects, finish the progress bar and wait 2 seconds. A
    /// TowerNormal win skips the win effect.
    /// </summary>
    IEnumerator MatchEndRoutine(bool isWin, MatchType type)
    {
		float sumDelay = 1.0f;
        if (type != MatchType.MT_MoneySpinner && type != MatchType.MT_GuideShow && type != MatchType.MT_WorldBoss && type != MatchType.MT_FactionDuplicate)
        {
            if (isWin)
            {
                if(type != MatchType.MT_TowerNormal)
                {
                    mPanel._winFx.gameObject.SetActive(true);
                }
                mPanel._progressCtrl.SetFinishProgress();
                GetController<GameGuideController>(GameViewTag.gameGuide).OnMatchEndHandler();
            }
            else
            {
                mPanel._loseFx.gameObject.SetActive(true);
                mPanel._progressCtrl.SetFinishProgress();
            }
			
			sumDelay = 2.0f;
        }
        // GuideShow matches notify the guide even though they skip the effects above.
        if (type == MatchType.MT_GuideShow)
        {
            GetController<GameGuideController>(GameViewTag.gameGuide).OnMatchEndHandler();
        }

        // After a skip there is no wait and the lock taken by OnClickSkipBtn is released. Either
        // way, QuitMatch runs last.
        if (!mParam.EnableSuperSpeed)
        {
            yield return new WaitForSeconds(sumDelay);
        }
        else
        {
            UnLockUI();
        }
        mLogic.QuitMatch(isWin, type);
    }

    public void SetTime(int time)
    {
        mPanel._progressCtrl.SetTime(time);
    }

    /// <summary>
    /// Enemy updates are ignored. The player's button usability follows isReady, and each time a
    /// skill becomes ready the guide may continue with the event for a magic weapon or the pet.
    /// </summary>
    void UpdateMagicSkillReadyStatus(bool isplayer, bool isHeroSkl, SkillType st, bool isReady)
    {
        if (!isplayer)
        {
            return;
        }

        CardUnit cardUnit = GetCardUnitBySkillType(st);
        cardUnit.Usable = isReady;
        if (isReady)
        {
            switch (st)
            {
                case SkillType.ST_MagicWeaponMonster:
                case SkillType.ST_MagicWeaponGod:
                case SkillType.ST_MagicWeaponBuddha:
                    GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.magicCanClick);
                    break;
                case SkillType.ST_PetManual:
                    GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.fightPetCanClick);
                    break;
            }
        }
    }

    /// <summary>
    /// The prompt shows only for the player with at least two magic weapon entries. The sprite is
    /// chosen from the main player's current magic buff only when the prompt switches on, and the
    /// progress value is refreshed on every enabled call.
    /// </summary>
    public void UpdateNextSkillPowerupStatus(bool isplayer, bool en, float ratio)
    {
        if (!isplayer)
            return;
        if (mMagicWeaponCount < 2)
            en = false;
        // Comparing with the current active state limits sprite changes and activation to actual
        // on/off transitions.
        if (en != NGUITools.GetActive(mPanel._lianxiePrompt))
        {
            if (en)
            {
                if (mLogic.mHomeTeam.mMainPlayer.mCurMagicBuff == Match.MagicWeaponHelpBuffType.MWHBT_Buddha)
                {
                    mPanel._lianxiePromptSprite.spriteName = "zhandouzhong_fashulianfa";
                }
                else if (mLogic.mHomeTeam.mMainPlayer.mCurMagicBuff == Match.MagicWeaponHelpBuffType.MWHBT_God)
                {
                    mPanel._lianxiePromptSprite.spriteName = "zhandouzhong_xiaohaojianshao";
                }
                else if (mLogic.mHomeTeam.mMainPlayer.mCurMagicBuff == Match.MagicWeaponHelpBuffType.MWHBT_Monster)
                {
                    mPanel._lianxiePromptSprite.spriteName = "zhandouzhong_shanghaizengjia";
                }
                else
                {
                    LogWrapper.LogError("unknown lianxie status");
                }
            }
            NGUITools.SetActive(mPanel._lianxiePrompt.gameObject, en);
        }

        if (en)
        {
            mPanel._lianxiePrompt.value = ratio;
        }
    }

    /// <summary>
    /// Has no effect in the battle simulator. Hiding forces 1x and turns auto off, except in
    /// GuideShow matches. Showing the controls again does not restore speed or auto.
    /// </summary>
    public void GuideSetIrrelevantUIVisible(bool visible)
    {
        if (mParam.mType != MatchType.MT_BattleSimulator)
        {
            NGUITools.SetActive(mPanel._pauseBtn.gameObject, visible);
            NGUITools.SetActive(mPanel._autoBtn.gameObject, visible);
            NGUITools.SetActive(mPanel._speedBtn.gameObject, visible);
            if (!visible)
            {
                mLogic.SetBattlePlaySpeed(BattlePlaySpeed.Speed_1x);
                if (mParam.mType != MatchType.MT_GuideShow)
                    mLogic.IsAutoFight = false;
            }
        }
    }

    /// <summary>
    /// Locks the UI for delay seconds, 2 by default, then unlocks it and runs the callback through
    /// GameApp's delayed action.
    /// </summary>
    public void GuideHaveUsedFirstMagicSkill(Action waitForSkillLaunched, float delay = 2.0f)
    {
        LockUI();
        GameApp.Inst.DelayAction(delay, () =>
        {
            UnLockUI();
            waitForSkillLaunched();
        });
    }

    /// <summary>
    /// Opens the pause view only while the pause button is active, so it does nothing during a skip
    /// or while a guide hides the controls.
    /// </summary>
    public override void IndirectCloseView()
    {
        if (NGUITools.GetActive(mPanel._pauseBtn.gameObject))
            OnClickPauseBtn();
    }
}
