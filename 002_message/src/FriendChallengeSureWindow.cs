/*
 * Builds the rich-text line that shows the remaining challenge counts, and enables the challenge
 * button only while both counts are above zero.
 */
using UnityEngine;
using ArtSharedDll;

public class FriendChallengeSureWindow : UIBasePane {

	public UIRichText  contentRT;
	public UIButton    cancelBtn;
	public UIButton    challengeBtn;
	
		
	public void SetData(int remainAllFightCount, int remainOneFightCount)
	{

        var red = "ff0000";
        var orange = "ffe4b4";
        var green = "8dc513";


        string one = orange;
        string all = green;
        if (remainAllFightCount == 0)
        {
            if (remainOneFightCount == 0)
            {
                one = red;
                all = red;
            }
            else
            {
                one = red;
            }
        }
        else if (remainOneFightCount == 0)
        {
            all = red;
        }
        
		// The six arguments are three pairs of opening tag plus number and closing tag. The middle
		// pair always shows 5 in green.
		this.contentRT.text = string.Format(LanguageMgr.languageData.friendChall_remainFight, 
                                            "<font name='UI/Font/FZDHTJW' size='20' color='" + one + "'>" + remainAllFightCount.ToString(), "</font>", 
                                            "<font name='UI/Font/FZDHTJW' size='20' color='"+green+"'>" + 5.ToString(), "</font>", 
                                            "<font name='UI/Font/FZDHTJW' size='20' color='" + all + "'>" + remainOneFightCount.ToString(), "</font>");
		challengeBtn.isEnabled = remainAllFightCount > 0 && remainOneFightCount > 0;
	}

}
