/*
 * Editor-authored asset that stores scripted match dialogue. Each level id holds a list of event
 * stories, and each story holds an ordered list of bubble or half-body lines. Lookups match the
 * level first and then the event, and take the first match of each.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchStoryAsset : ScriptableObject
{
    public List<LevelStory> levelStories = new List<LevelStory>();

    /// <summary>
    /// Returns null when either the level id or the event is absent; callers treat null as "no
    /// dialogue for this event".
    /// </summary>
    public LevelEventStory GetEventDialogues(int levelId, LevelEventStory.LevelEvent evt)
    {
        LevelStory ls = levelStories.Find(p => { return p.levelId == levelId; });
        LevelEventStory les = null;
        if (ls != null)
        {
            les = ls.eventStories.Find(p => { return p.levelEvent == evt; });
        }
        return les;
    }

    /// <summary>
    /// Same two-step lookup as GetEventDialogues, reduced to whether a story exists.
    /// </summary>
    public bool HasEventAtLevel(int levelId, LevelEventStory.LevelEvent evt)
    {
        LevelStory ls = levelStories.Find(p => { return p.levelId == levelId; });
        if (ls == null)
        {
            return false;
        }

        LevelEventStory les = ls.eventStories.Find(p => { return p.levelEvent == evt; });
        return les != null;
    }
}

[System.Serializable]
public class LevelStory
{
    /// <summary>
    /// Compared with the level id passed to the lookups; when two entries share an id, only the
    /// first is found.
    /// </summary>
    public int levelId;
    public List<LevelEventStory> eventStories = new List<LevelEventStory>();
}

[System.Serializable]
public class LevelEventStory
{
    /// <summary>
    /// Match moments a story can be attached to: round starts before and after reinforcements,
    /// round ends, and the first use of each manual skill kind.
    /// </summary>
    public enum LevelEvent
    {
        Round1BeginBeforeHelpingForce,
        Round1BeginAfterHelpingForce, // half-body role in
        Round1End,

        Round2BeginBeforeHelpingForce,
        Round2BeginAfterHelpingForce,  // half-body role in
        Round2end,

        Round3BeginBeforeHelpingForce,
        Round3BeginAfterHelpingForce, // half-body role in
        Round3End,

        UseMagicWeaponSkillGod_1stTime,
        UseMagicWeaponSkillBuddha_1stTime,
        UseMagicWeaponSkillMonster_1stTime,
        UsePetSkill_1stTime
    }

    public LevelEvent levelEvent;
    public string nameInEditor;
    /// <summary>
    /// The story window plays these in list order.
    /// </summary>
    public List<LevelDialogue> dialogues = new List<LevelDialogue>();

    public bool boostMagicValue = false; // only works on the "Round*BeginAfterHelpingForce" events
}

[System.Serializable]
public class LevelDialogue
{
    public enum DialogueType
    {
        Bubble,
        HalfBody
    }

    public DialogueType type;
    public string text;

    // half body part
    public string halfBodyNPCName;
    /// <summary>
    /// Chooses the half-body portrait, and decides whether two half-body lines in a row keep the
    /// portrait or fade.
    /// </summary>
    public GuideDialogueNpc halfBodyNPCType;
    public bool halfBodyAtRight;

    // bubble part
    public float extraDuration = 1.0f; // for bubble and halfBody
    public bool isPlayerBubble = true; //攻守方
    public int bubbleGridIndex = 5; //格子
}
