/*
 * Fills one achievement row with its name, needed level and bonus. It then shows either a finished
 * mark or a progress bar of total level against needed level, and picks colours and graying by
 * whether the achievement is reached.
 */
using UnityEngine;

/// <summary>
/// 当前成就的单条数据
/// </summary>
public class FamousGeneralAchieveItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel countLabel;
    public UILabel addLabel;
    public UILabel addDesc;
    public UISprite finishSprite;
    public BigExpSliderItem expItem;

    private UIPaintAllWidgets paitAll;

    public void SetData(FamousGeneralAchievement achievement, int totalCount)
    {
        nameLabel.text = achievement.mTemplate.mName;
        countLabel.text = achievement.mTemplate.mNeedLevel.ToString();
        addLabel.text = string.Format("+{0}", achievement.mTemplate.mEnduranceAdd.ToString());
        NGUITools.SetActive(finishSprite.gameObject, achievement.mReach);
        NGUITools.SetActive(expItem.gameObject, !achievement.mReach);
        // The bar is filled even while it is hidden; a total of 40 against a need of 100 would
        // show 40 of 100.
        expItem.SetData(totalCount, achievement.mTemplate.mNeedLevel, string.Empty, false);
        // Unreached rows use a pale colour and reached rows a green one, and the same pair is used
        // for addLabel below.
        addDesc.color = !achievement.mReach ? new Color(255f / 255, 220f / 255, 194f / 255) : new Color(136f / 255, 213f / 255, 44f / 255);
        addLabel.color = !achievement.mReach ? new Color(255f / 255, 220f / 255, 194f / 255) : new Color(136f / 255, 213f / 255, 44f / 255);

        // Cached on first use, and rows without a UIPaintAllWidgets skip the gray step.
        if(paitAll == null)
        {
            paitAll = gameObject.GetComponentInChildren<UIPaintAllWidgets>();
        }
		if(paitAll != null)
		{
			if(achievement.mReach)
			{
				paitAll.ResetAllWidget();
			}else
			{
				paitAll.GrayAllWidgets();
			}
		}
    }
}
