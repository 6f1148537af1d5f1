/// <summary>
/// Fills one daily-quest row from a DailyQuest: an icon chosen from the target type, a rich-text
/// description, reward and progress lines, and a finished mark. SetData first resets the paint
/// helper, so a reused row loses any earlier graying, and grays every widget again only when the
/// quest is finished. The box button's click handler is replaced on each call. It forwards the
/// quest's target type only while the quest is not finished, so clicking a finished row does
/// nothing.
/// </summary>
public class DailyQuestInfoItem : UnityEngine.MonoBehaviour
{
    public UIRichText descLable;
    public UILabel questNameLable;
    public UIRichText scoreLable;
    public UIRichText progressLable;
    public UISprite finishSprite;
    public UISprite iconSprite;
    public UnityEngine.GameObject boxButton;
    public UIPaintAllWidgets paintWidget;
    public delegate void DailyQuestInfoItemDelegate(QuestTargetType type);

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="dailyQuestInfo"></param>
    public void SetData(DailyQuest dailyQuestInfo, DailyQuestInfoItemDelegate mDailyQuestInfoItemHandler)
    {
        // This must run before the finished check at the end. Rows are reused, so without this
        // reset a row once used for a finished quest would stay gray when it shows an unfinished
        // one.
        paintWidget.ResetAllWidget();
        iconSprite.spriteName = OnDailyQuestItemIcon(dailyQuestInfo.mTargetType);
        // Prints the description, then the target count in an Arial font, then a localized suffix
        // in a second font. mTarget is the same value that appears as the denominator of the
        // progress line.
        descLable.text = string.Format("{0}<font name='Arial' size='20' color='#e8d3a5'>" +
                                                        "{1}</font>" +
                                        "<font name='FZDHTJW' size='18' color='#e8d3a5'>"+
                                        "{2}</font>", dailyQuestInfo.mDesc, dailyQuestInfo.mTarget, LanguageMgr.languageData.DailyQuest_count);
        questNameLable.text = dailyQuestInfo.mName;
        // The placeholders are swapped: {1} is the localized label printed first, and {0} is the
        // reward score shown with a plus sign and a shadow. For example, a score of 10 gives the
        // label followed by +10.
        scoreLable.text = string.Format("{1} <font name='Arial' size='22' color='#a5c442'><effect style='shadow' color='#251a10' x='1' y='1'>" +
            "+{0}</effect></font>", dailyQuestInfo.mRewardScore.ToString(), LanguageMgr.languageData.activity_socre);
        // With progress 3 and target 5, this yields the localized prefix followed by 3/5.
        progressLable.text = string.Format("{2}<font name='Arial' size='20' color='#e8d3a5'>{0}/{1}</font>", dailyQuestInfo.mProgress, dailyQuestInfo.mTarget,LanguageMgr.languageData.DailyQuest_Progress);
        NGUITools.SetActive(finishSprite.gameObject, dailyQuestInfo.mStatus == DailyQuestStatus.DQS_Finish);
        // Assigning onClick replaces any earlier handler, so repeated SetData calls on a reused
        // row do not stack listeners. The closure captures this call's quest object and reads its
        // status when the click happens.
        UIEventListener.Get(boxButton).onClick = (o) =>
        {
            if (mDailyQuestInfoItemHandler != null && dailyQuestInfo.mStatus != DailyQuestStatus.DQS_Finish)
            {
                mDailyQuestInfoItemHandler(dailyQuestInfo.mTargetType);
            };
        };

        if (dailyQuestInfo.mStatus == DailyQuestStatus.DQS_Finish)
        {
            paintWidget.GrayAllWidgets();
        }
    }

    /// <summary>
    /// Maps a target type to a sprite name through a chain of equality checks, and any type not
    /// listed falls back to the default name. The two level types share one sprite, as do the arena
    /// and contest types, and so do astrology and card drawing.
    /// </summary>
    private string OnDailyQuestItemIcon(QuestTargetType type)
    {
        string iconStr = "tubiao";
        if (type == QuestTargetType.QTT_FinishPveLevel
            || type == QuestTargetType.QTT_FinishElite)
        {
            iconStr = "putongfuben";
        }
        else if (type == QuestTargetType.QTT_FinishAcivityDuplicate)
            iconStr = "shilianzhidi";
        else if (type == QuestTargetType.QTT_FinishMagicWeaponDuplicate)
            iconStr = "fabaomijing";
        else if (type == QuestTargetType.QTT_Astrology)
            iconStr = "chouka";
        else if (type == QuestTargetType.QTT_Cultivation)
            iconStr = "lingxiu";
        else if (type == QuestTargetType.QTT_EquipWash)
            iconStr = "zhuangbei";
        else if (type == QuestTargetType.QTT_MagicGod)
            iconStr = "shangguoshenshou";
        else if (type == QuestTargetType.QTT_SendEndurance)
            iconStr = "songtili";
        else if (type == QuestTargetType.QTT_StartSnatchTreasure)
            iconStr = "duobao";
        else if (type == QuestTargetType.QTT_StartArena || type == QuestTargetType.QTT_StartContest)
            iconStr = "jingjichang";
        else if (type == QuestTargetType.QTT_TrialTower)
            iconStr = "shilianta";
        else if (type == QuestTargetType.QTT_SendFamousGeneralReward)
            iconStr = "chaoshen";
        else if (type == QuestTargetType.QTT_Sign)
            iconStr = "qianka";
        else if (type == QuestTargetType.QTT_DrawCard)
            iconStr = "chouka";
        else if (type == QuestTargetType.QTT_RefreshMysticShop)
            iconStr = "shenmishangdian";
        else
            iconStr = "tubiao";
        return iconStr;
    }
}
