/*
 * Shows remaining count or level requirement for an activity entry. The exp panda entry hides the
 * add button and, when closed, shows its not-open text in red; the exp treasure, money spinner and
 * open exp panda entries go through checkLessLevel. Other entry types leave the item unchanged.
 */
using UnityEngine;

public class CountItem : MonoBehaviour
{
	[SerializeField]
	public UIButton addBtn;

	[SerializeField]
	public UIRichText mLastCount;

	public void SetData(ActivityDuplicate mInfo)
	{
		if(mInfo.mDuplicateId == ActivityDupliacteType.ADT_ExpPanda)
		{
			NGUITools.SetActive(addBtn.gameObject, false);
			if(mInfo.mIsOpen)
			{	
				checkLessLevel(mInfo);
			}else
			{
				mLastCount.gradient = false;
				mLastCount.effectStyle = "none";
				// Replace turns the two characters backslash and n into a real line break.
				mLastCount.text = string.Format("<font name='FZDHTJW' size='20' color='#ff0000'>{0}</font>", mInfo.mNoOpenDesc.Replace("\\n", "\n"));
			}
		}else if(mInfo.mDuplicateId == ActivityDupliacteType.ADT_ExpTreasure)
		{
			checkLessLevel(mInfo);
		}else if(mInfo.mDuplicateId == ActivityDupliacteType.ADT_MoneySpinner)
		{
			checkLessLevel(mInfo);
		}
	}

	/// <summary>
	/// At or above the needed level, shows today's remaining count, in #ef371e when it is 0 or
	/// below and #ffdcc2 otherwise; below it, shows the required level and hides the add button.
	/// </summary>
	private void checkLessLevel(ActivityDuplicate mInfo)
	{
		IUser user = GameApp.Inst.ModuleMgr.GetModule<IUser>();
		if(user.mUserInfo.mLevel >= mInfo.mNeedLevel)
		{	
			mLastCount.text = string.Format(LanguageMgr.languageData.activityPve_Tody_Count,  string.Format("<font name='Arial' size='20' color='{1}' ><effect style='shadow' color='#251a10' x='1' y='1'>{0}</effect></font>", mInfo.mRemainCount, 
				mInfo.mRemainCount <= 0 ? "#ef371e" : "#ffdcc2")); 
		}else
		{
			mLastCount.text = string.Format(LanguageMgr.languageData.activityPve_Player_Lv, mInfo.mNeedLevel); 
			NGUITools.SetActive(addBtn.gameObject, false);
		}
	}
}
