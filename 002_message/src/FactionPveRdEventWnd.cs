/// <summary>
/// Shows the reward from a random event. The item panel and the score panel each show only for
/// their matching type, so any other type hides both. A score event writes rich text with the
/// score, in its own font, size and color, between two language strings. An item event fills the
/// head icon from the item and passes on the click handler.
/// </summary>
public class FactionPveRdEventWnd : UIBasePane
{
    public UIButton btExit;
    public UnityEngine.GameObject ojAwardItem;
    public UnityEngine.GameObject ojAwardScore;
    public UIRichText richTxtScore;
    public GameSmallHeadItem headItem;

    public void SetData(FactionDuplicateRandInfo data, GameSmallHeadItem.OnGameSmallHeadItemClick onSmallHeadItemClickHandler)
    {
        NGUITools.SetActive(ojAwardItem, data.mRandType == FactionDuplicateRandInfoType.FDRIT_Item);
        NGUITools.SetActive(ojAwardScore, data.mRandType == FactionDuplicateRandInfoType.FDRIT_Score);

        if (data.mRandType == FactionDuplicateRandInfoType.FDRIT_Score)
        {
            richTxtScore.text = string.Format("{1}<font name='Arial' size='20' color='#fee0c5'>{0}</font>{2}",
                data.mScore,
                LanguageMgr.languageData.factionPve_event_brother1,
                LanguageMgr.languageData.factionPve_event_brother2);
        }
        else if (data.mRandType == FactionDuplicateRandInfoType.FDRIT_Item)
        {
            headItem.SetData(GameSmallHeadItemVOUtil.CreatSmallHeadItemVO(data.mItem), onSmallHeadItemClickHandler, true);
        }
    }
}
