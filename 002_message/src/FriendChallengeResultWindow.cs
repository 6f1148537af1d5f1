/*
 * Passive result panel. It fills both players' names and power, colours each name by card quality,
 * plays a win or lose sound and toggles the win and fail graphics. The controller drives it and
 * calls SetSendInfoButtonState once a replay has been shared.
 */
using ArtSharedDll;
using UnityEngine;

public class FriendChallengeResultWindow : UIBasePane
{

	public UILabel userNameLabel;
	public UILabel userPowerLabel;
	public UILabel enemyNameLabel;
	public UILabel enemyPowerLabel;
	
	public UIButton closeBtn;
    public UIButton targetInfoBtn;
    public UIButton damageInfoBtn;
    public UIButton sendInfoBtn;
    public UILabel sendinfoLable;

	public GameObject winObj;
	public GameObject failObj;
	
	public void SetData(string userName, int userPower, int userQua,
	                    string enemyName, int enemyPower, int enemyQua, bool isWin)
	{
        if (!isWin)
        {
            ArtSharedDll.SoundManager.PlayUISound(ArtSharedDll.UISound.Trigger_Lose);
        }
        else
        {
            ArtSharedDll.SoundManager.PlayUISound(ArtSharedDll.UISound.Trigger_Win);
        }
	    userNameLabel.text = userName;
		userPowerLabel.text = userPower.ToString();
        userNameLabel.color = CardUtil.GetGeneralCardTextColor(userQua);
		enemyNameLabel.text = enemyName;
		enemyPowerLabel.text = enemyPower.ToString();
        enemyNameLabel.color = CardUtil.GetGeneralCardTextColor(enemyQua);
		// winObj and failObj always get opposite states, so exactly one of them is shown.
		NGUITools.SetActive(winObj, isWin);
		NGUITools.SetActive(failObj, !isWin);
	}

    /// <summary>
    /// Turns the share button off and swaps its label text. Nothing in this class turns it back on.
    /// </summary>
    public void SetSendInfoButtonState()
    {     
        var content = LanguageMgr.languageData.arena_SendInfoLable;
        sendInfoBtn.isEnabled = false;
        sendinfoLable.text = content;
    }
}
