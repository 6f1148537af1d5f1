/*
 * Draws one row of the sweep result. It logs the sweep's level and exp figures, labels the row
 * with its 1-based number, and animates the exp bar from the sweep's level and the pet's exp by
 * the added exp. onGetCurrentLevelUpExpHandler must be set before SetData, which calls it while
 * logging.
 */
using UnityEngine;

public class PetPveSweepItem : MonoBehaviour
{
	public ExpGrowAniProgressBar myCardExpPreviewItem;
	public ExpGrowAniProgressBar.OnGetCurrentLevelUpExpHandler onGetCurrentLevelUpExpHandler;
	public UIRichText sweepFloorText;
	public UISprite bottomSpri;

	public void SetData(SweapOneInfo sweepInfo, Pet pet, int num, bool isLastItem)
	{
        LogWrapper.LogInfo(LanguageMgr.languageData.petPveSweep_nowLevel + sweepInfo.mLevel);
        LogWrapper.LogInfo(LanguageMgr.languageData.petPveSweep_nowExp + pet.mExp);
        LogWrapper.LogInfo(LanguageMgr.languageData.petPveSweep_addExp + sweepInfo.mAddExp);
        LogWrapper.LogInfo(LanguageMgr.languageData.petPveSweep_needExp + onGetCurrentLevelUpExpHandler(pet.mLevel));

		sweepFloorText.text = string.Format(LanguageMgr.languageData.petPveSweep_times, num);

		myCardExpPreviewItem.onGetCurLevUpExpHandler = onGetCurrentLevelUpExpHandler;
        // The level comes from the sweep record, while the starting exp is the pet's current exp.
        myCardExpPreviewItem.SetToLastData(sweepInfo.mLevel, pet.mExp, sweepInfo.mAddExp);
		NGUITools.SetActive(myCardExpPreviewItem.expLable.gameObject, false);

		// The bottom sprite is visible only on the row marked last.
		NGUITools.SetActive(bottomSpri.gameObject, isLastItem);
	}
}
