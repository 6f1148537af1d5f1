/*
 * Plays match-story dialogue when the match scene reports a round start, a round end or the main
 * player's first use of a manual skill. Opening the view assigns three callbacks on the scene
 * manager, and closing sets them back to null. Each callback maps its arguments to a LevelEvent
 * and asks the story window to play the lines for the current level. Round dialogues hand control
 * back through a stored finish callback. Skill dialogues pause the match logic and resume it when
 * they end.
 */
using System;


using Match;

public class MatchStoryController : GameUIController
{
    MatchSceneManager mMatchSceneMgr;
    MatchStoryWindow mWindow;
    /// <summary>
    /// Finish callback from the latest round start or round end. Only one is held at a time, and it
    /// is invoked and cleared when that round dialogue ends.
    /// </summary>
    Action mExternalDiaglogFinishCallback;

    protected override void OnOpenView()
    {
        mMatchSceneMgr = GameApp.Inst.CurrSceneMgr as MatchSceneManager;
        mWindow = this.GameView<MatchStoryWindow>();
        // OnCloseView resets these same three hooks to null.
        mMatchSceneMgr._Logic.mOnMainPlayerFirstUseManualSkill = OnFirstUseManualSkill;
        mMatchSceneMgr.guideRoundStart = OnRoundBegin;
        mMatchSceneMgr.roundEndDialogue = OnRoundDialogue;
    }

    protected override void OnCloseView()
    {
        mMatchSceneMgr._Logic.mOnMainPlayerFirstUseManualSkill = null;
        mMatchSceneMgr.guideRoundStart = null;
        mMatchSceneMgr.roundEndDialogue = null;
    }

    /// <summary>
    /// round is zero-based: 0, 1 and 2 select Round1End, Round2end and Round3End. Any other value
    /// is logged and falls back to Round1End.
    /// </summary>
    void OnRoundDialogue(int round, bool matchEnd, Action onGuideFinished)
    {
        mExternalDiaglogFinishCallback = onGuideFinished;

        // map round to levelEvent
        LevelEventStory.LevelEvent evt = LevelEventStory.LevelEvent.Round1End;
        if (round == 0)
        {
            evt = LevelEventStory.LevelEvent.Round1End;
        }
        else if (round == 1)
        {
            evt = LevelEventStory.LevelEvent.Round2end;
        }
        else if(round == 2)
        {
            evt = LevelEventStory.LevelEvent.Round3End;
        }
        else
        {
            LogWrapper.LogError("invalid dialogue on round: " + round);
        }

        // Here the level id comes from the current state's parameters; OnRoundBegin receives it as
        // an argument instead.
        int levelId = (GameApp.Inst.StateMgr.GetCurrentState().GetParam() as MatchStateParam).mLevelId;
        string userName = GetGameModule<IUser>().mUserInfo.mName;
        bool isPlayerMale = GetGameModule<IUser>().mUserInfo.IsPlayerMale();
        mWindow.ShowDialoguesAtEvent(levelId, evt, mMatchSceneMgr, OnRoundDialoguesFinish, userName, isPlayerMale);
    }

    void OnFirstUseManualSkill(SkillType st)
    {
        // map SkillType to levelEvent
        LevelEventStory.LevelEvent evt = LevelEventStory.LevelEvent.UseMagicWeaponSkillBuddha_1stTime;
        if (st == SkillType.ST_MagicWeaponGod)
        {
            evt = LevelEventStory.LevelEvent.UseMagicWeaponSkillGod_1stTime;
        }
        else if (st == SkillType.ST_MagicWeaponBuddha)
        {
            evt = LevelEventStory.LevelEvent.UseMagicWeaponSkillBuddha_1stTime;
        }
        else if (st == SkillType.ST_MagicWeaponMonster)
        {
            evt = LevelEventStory.LevelEvent.UseMagicWeaponSkillMonster_1stTime;
        }
        else if (st == SkillType.ST_PetManual)
        {
            evt = LevelEventStory.LevelEvent.UsePetSkill_1stTime;
        }
        else
        {
            LogWrapper.LogError("unsupported skill type on dialogue event: " + st);
        }

        // Pauses the match before the dialogue, passing along whether it was already paused;
        // OnSkillEventDialoguesFinish releases the pause.
        mMatchSceneMgr._Logic.GuidePauseLogic(true, mMatchSceneMgr._Logic.IsPaused());

        int levelId = (GameApp.Inst.StateMgr.GetCurrentState().GetParam() as MatchStateParam).mLevelId;
        string userName = GetGameModule<IUser>().mUserInfo.mName;
        bool isPlayerMale = GetGameModule<IUser>().mUserInfo.IsPlayerMale();
        mWindow.ShowDialoguesAtEvent(levelId, evt, mMatchSceneMgr, OnSkillEventDialoguesFinish, userName, isPlayerMale);
    }

    /// <summary>
    /// Resumes the logic and, unless a skill pause is still active, turns HP back on for every
    /// fighter on both teams. It leaves the stored round callback alone.
    /// </summary>
    void OnSkillEventDialoguesFinish(LevelEventStory les)
    {
        mMatchSceneMgr._Logic.GuidePauseLogic(false, false);

        // reset all logic player hp enable
        var sceneLogic = mMatchSceneMgr._Logic;
        if (!sceneLogic.IsInSkillPause())
        {
            sceneLogic.mHomeTeam.mFightPlayer.ForEach(item => { item.HpEnable = true; });
            sceneLogic.mAwayTeam.mFightPlayer.ForEach(item => { item.HpEnable = true; });
        }
    }

    /// <summary>
    /// Round 0–2 together with beforeReinforce picks the Before or After HelpingForce event of that
    /// round. Any other round is logged and keeps the round-one before-reinforcement event.
    /// </summary>
    void OnRoundBegin(int levelId, int round, bool beforeReinforce, Action onGuideFinished)
    {
        mExternalDiaglogFinishCallback = onGuideFinished;

        // map arguments to level event
        LevelEventStory.LevelEvent evt = LevelEventStory.LevelEvent.Round1BeginBeforeHelpingForce;
        if (round == 0)
        {
            evt = beforeReinforce ? LevelEventStory.LevelEvent.Round1BeginBeforeHelpingForce : LevelEventStory.LevelEvent.Round1BeginAfterHelpingForce;
        }
        else if (round == 1)
        {
            evt = beforeReinforce ? LevelEventStory.LevelEvent.Round2BeginBeforeHelpingForce : LevelEventStory.LevelEvent.Round2BeginAfterHelpingForce;
        }
        else if (round == 2)
        {
            evt = beforeReinforce ? LevelEventStory.LevelEvent.Round3BeginBeforeHelpingForce : LevelEventStory.LevelEvent.Round3BeginAfterHelpingForce;
        }
        else
        {
            LogWrapper.LogError("unsupported round start callback");
        }

        string userName = GetGameModule<IUser>().mUserInfo.mName;
        bool isPlayerMale = GetGameModule<IUser>().mUserInfo.IsPlayerMale();
        mWindow.ShowDialoguesAtEvent(levelId, evt, mMatchSceneMgr, OnRoundDialoguesFinish, userName, isPlayerMale);
    }

    /// <summary>
    /// Also called with null when the level has no story for the event, so the external callback
    /// still runs and the round goes on.
    /// </summary>
    void OnRoundDialoguesFinish(LevelEventStory les)
    {
        if (les != null)
        {
            if (les.levelEvent == LevelEventStory.LevelEvent.Round1BeginAfterHelpingForce
                || les.levelEvent == LevelEventStory.LevelEvent.Round2BeginAfterHelpingForce
                || les.levelEvent == LevelEventStory.LevelEvent.Round3BeginAfterHelpingForce)
            {
                // After-reinforcement stories flagged boostMagicValue set the main player's power
                // to 10. The round-three one also lets the game guide continue its magic step.
                if (les.boostMagicValue)
                {
                    mMatchSceneMgr.GuideSetMainPlayerPower(10);
                }
                if (les.levelEvent == LevelEventStory.LevelEvent.Round3BeginAfterHelpingForce)
                {
                    GetController<GameGuideController>(GameViewTag.gameGuide).CheckForContinueGuide(GuideNotifyEventType.roundThreeShowMagic);
                    
                }
            }
        }

        if (mExternalDiaglogFinishCallback != null)
        {
            mExternalDiaglogFinishCallback();
        }
        // Clearing it means a later finish without a new round call does not run it again.
        mExternalDiaglogFinishCallback = null;
    }
}
