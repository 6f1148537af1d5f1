/*
 * Plays a LevelEventStory's lines one after another using a bubble view and a half-body view, then
 * reports the story back through a callback. ShowDialoguesAtEvent looks the story up in the scene
 * manager's story asset. When there is none, the callback runs at once with null; otherwise a
 * coroutine walks the lines. Each line waits for its view to finish before the next one starts,
 * and both views are hidden before the callback runs.
 */
using UnityEngine;
using System.Collections;
using System;

public class MatchStoryWindow : UIBasePane
{
    public delegate void OnEventDialogueFinish(LevelEventStory les);

    public MatchStoryBubble _bubbleDialog;
    public GameGuideDialogueItem _halfBodyDialog;

    /// <summary>
    /// Both views start hidden, so nothing shows until a story plays.
    /// </summary>
    public override void Open(object param)
    {
        _bubbleDialog.gameObject.SetActive(false);
        _halfBodyDialog.gameObject.SetActive(false);
    }

    public void ShowDialoguesAtEvent(int levelId, LevelEventStory.LevelEvent evt, MatchSceneManager matchSceneMgr, OnEventDialogueFinish cb, string userName, bool isPlayerMale)
    {
        LevelEventStory les = matchSceneMgr.matchStory.GetEventDialogues(levelId, evt);
        if (les == null)
        {
            // Called synchronously with null, so callers must handle a null story.
            if (cb != null) cb(les);
            return;
        }

        StartCoroutine(StartDialogues(les, matchSceneMgr, cb, userName, isPlayerMale));
    }

    IEnumerator StartDialogues(LevelEventStory les, MatchSceneManager matchSceneMgr, OnEventDialogueFinish cb, string userName, bool isPlayerMale)
    {
        // Because the starting type is Bubble, the first line always hides the views and fades in.
        LevelDialogue.DialogueType lastDiaType = LevelDialogue.DialogueType.Bubble;
        GuideDialogueNpc lastHalfBody = GuideDialogueNpc.nanzhujue;

        // because new half body dialogue isn't instance, so if the last dialogue is same as current, there is needn't to show current dialogue with fadein animation
        // but if yes, you must fadeout bubble or half body dialogue first.
        // last : bubble type     ->  now : half body type     : when need to be animated
        // last : half body type  ->  now : same half body     : when needn't to be animated
        // last : half body type  ->  now : others half body   : when need to be animated
        int i = 0;
        while (i < les.dialogues.Count)
        {
            LevelDialogue dia = les.dialogues[i];
            bool showFadinAnim = false;
            // Hiding waits for the half-body view's fade-out coroutine before the next line
            // starts.
            if (lastDiaType != LevelDialogue.DialogueType.HalfBody || lastDiaType != dia.type || lastHalfBody != dia.halfBodyNPCType)
            {
                _bubbleDialog.Hide();
                yield return StartCoroutine(_halfBodyDialog.Hide());

                showFadinAnim = true;
            }

            if (dia.type == LevelDialogue.DialogueType.Bubble)
            {
                yield return StartCoroutine(ShowBubble(dia, matchSceneMgr));

                lastDiaType = LevelDialogue.DialogueType.Bubble;
            }
            else if (dia.type == LevelDialogue.DialogueType.HalfBody)
            {
                yield return StartCoroutine(ShowHalfBodyDialogue(dia, userName, showFadinAnim, isPlayerMale));

                lastDiaType = LevelDialogue.DialogueType.HalfBody;
                lastHalfBody = dia.halfBodyNPCType;
            }
            else
            {
                LogWrapper.LogError("unsupported level dialogue type: " + dia.type);
            }

            i++;
        }

        // After the last line both views are hidden, and the callback runs only once the half-body
        // fade-out has finished.
        _bubbleDialog.Hide();
        yield return StartCoroutine(_halfBodyDialog.Hide());

        if (cb != null)
        {
            cb(les);
        }
    }

    IEnumerator ShowBubble(LevelDialogue dia, MatchSceneManager matchSceneMgr)
    {
        if (dia.type != LevelDialogue.DialogueType.Bubble)
        {
            LogWrapper.LogError("dialogue should be bubble");
            yield break;
        }

        Vector3 screenPos;
        // If no hero stands at that grid index, the error is logged and the bubble is still shown
        // at the point the lookup returned.
        bool result = matchSceneMgr.GuideGetPlayerScreenPoint(dia.isPlayerBubble, dia.bubbleGridIndex, out screenPos);
        if (!result)
        {
            LogWrapper.LogError((dia.isPlayerBubble ? "攻击方" : "防守方") + "gridIndex:" + dia.bubbleGridIndex + " without hero");
        }

        // Highlights the speaking hero, then waits for the bubble's own click-or-timeout
        // coroutine.
        matchSceneMgr.GuideSetPlayerHighlight(dia.isPlayerBubble, dia.bubbleGridIndex);
        yield return StartCoroutine(_bubbleDialog.Show(screenPos, dia.text, dia.extraDuration));
    }

    IEnumerator ShowHalfBodyDialogue(LevelDialogue dia, string userName, bool showFadinAnim, bool isPlayerMale)
    {
        if (dia.type != LevelDialogue.DialogueType.HalfBody)
        {
            LogWrapper.LogError("dialogue should be half body");
            yield break;
        }

        // The fade flag from StartDialogues tells the half-body view whether to animate in.
        yield return StartCoroutine(_halfBodyDialog.ShowDialog(dia, userName, showFadinAnim, isPlayerMale));
    }
}
