/*
 * One lucky-rank row showing the rank as a bitmap number and the gold reward. Last-turn rows also
 * show the name; this-turn rows hide the name label and move the reward label to its place. The
 * background shows only for the current user.
 */
using UnityEngine;

public class ArenaLuckyItem : MonoBehaviour 
{
	public GameObject bg;

	public UILabel rankingNumLabel;

	public UILabel rewardNumLabel;

	public UILabel nameLabel;

	private ArenaLuckyUserInfo mInfo;

	public enum WhichTurn
	{
		LastTurn,
		ThisTurn,
	}

	
	public void SetData(ArenaLuckyUserInfo info, int index, bool isMe, WhichTurn turn)
	{
		mInfo = info;

		rankingNumLabel.text = UIUtil.GetBitmapNumberWithPrefix(mInfo.mLuckyRank, "a");

		rewardNumLabel.text = mInfo.mGold.ToString();

		if (turn == WhichTurn.LastTurn)
		{
			nameLabel.text = mInfo.mName;
		}
		else
		{
			NGUITools.SetActive(nameLabel.gameObject, false);
			rewardNumLabel.transform.localPosition = nameLabel.transform.localPosition;
		}

		NGUITools.SetActive(bg, isMe);

	}
}
