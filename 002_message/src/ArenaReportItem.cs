/*
 * Renders one arena log row. It shows the win or loss sprite, the rank change, the time since the
 * fight, and a rich-text line with the opponent's name coloured by card quality followed by the
 * result word. A click on the row reports its log info through onClickItemHandler, and a click on
 * the head reports it through onClickItemHeadHandler. Both read mInfo, so they always follow the
 * latest SetData.
 */
using UnityEngine;

public class ArenaReportItem : MonoBehaviour
{
	public UISprite resultSpr;
	public UISprite resultFlag;
	public UIRichText rankingNumLabel;
    public UILabel rankingFixedLabel;
    public UILabel timeLabel;
	public UIRichText contentLabel;
	
	public GameObject generalCardHeadItem_Prefab;
    public GameObject generalCardHeadItemContainer;
	private GeneralCardHeadItem mGeneralCardHeadItem;

	public OnClickItemHandler onClickItemHandler = null;
	public OnClickItemHeadHandler onClickItemHeadHandler = null;
	private ArenaLogInfo mInfo;
	
	public delegate void OnClickItemHandler(ArenaLogInfo info);	
	public delegate void OnClickItemHeadHandler(ArenaLogInfo info);
	
	public void SetData(ArenaLogInfo info)
	{
		mInfo = info;
		resultSpr.spriteName = mInfo.mWin ? "sheng" : "bai";
		// The rank change shows only for a loss with a nonzero change. For example, a loss with
		// mRankChange 5 shows 5 plus the rank text and the flag, while a win or a change of 0
		// shows the fixed label instead.
		rankingNumLabel.text = mInfo.mWin || mInfo.mRankChange == 0?string.Empty:
			string.Format("<font name='Arial' >{0}</font>",mInfo.mRankChange) + LanguageMgr.languageData.areaReport_RankDesc;
        NGUITools.SetActive(resultFlag.gameObject,!mInfo.mWin && mInfo.mRankChange != 0);
        NGUITools.SetActive(rankingFixedLabel.gameObject, mInfo.mWin || mInfo.mRankChange == 0);
		timeLabel.text = TimeUtil.GetTimeDurationSoFar(mInfo.mFightTime);

		string nameColorStr = string.Format("<font name='UI/Font/FZDHTJW' size='22' color='#{1}'><effect style='shadow' color='#251a10' x='1' y='1'></effect>{0}</font>",
			mInfo.mName, NGUIText.EncodeColor(CardUtil.GetGeneralCardTextColor(mInfo.mMainTemplate.mQua)));

		string resultColorStr = string.Format("<font color='{0}'>{1}</font>",mInfo.mWin?"#ffea00":"#9b9b9b",
			mInfo.mWin?LanguageMgr.languageData.areaReport_WinDesc:LanguageMgr.languageData.areaReport_LoserDesc);
		contentLabel.text = string.Format(LanguageMgr.languageData.areaReport_ResultDesc,nameColorStr,resultColorStr);
    
		// The head is created once per row, and its click handler is attached only if
		// onClickItemHeadHandler was set before this first call.
		if(mGeneralCardHeadItem==null)
		{
			GameObject go = NGUITools.AddChild(generalCardHeadItemContainer,generalCardHeadItem_Prefab);
			mGeneralCardHeadItem = go.GetComponent<GeneralCardHeadItem>();
			
			if(onClickItemHeadHandler != null)
			{
				NGUITools.AddWidgetCollider(go);
				go.AddComponent<UIDragScrollView>();
				UIEventListener.Get(go).onClick = (GameObject rego) => { onClickItemHeadHandler(mInfo);};
			}
		}
		mGeneralCardHeadItem.SetData(mInfo.mMainTemplate,mInfo.mLevel,false, true, mInfo.mVipLevel);
	}
	
	/// <summary>
	/// NGUI calls this when the row's collider is clicked; without a handler it does nothing.
	/// </summary>
	void OnClick() 
	{
		if(onClickItemHandler != null) 
		{
			onClickItemHandler(mInfo);
		}
	}
}
