/*
 * Fills the pet mood panel: a row of mood-level items, a progress bar and value label, and a grid
 * of gifts or an empty-gift panel. SetData stores the pet and mood list first, because the mood
 * row's selection callback and the progress bar read them. Building the mood row selects the pet's
 * current level, which immediately fills the name, effect and highlight through
 * OnClickMoodItemHandler. Gift clicks go straight to the caller's handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetMoodWindow : UIBasePane {
    public UIButton mForceCloseBtn;

    public UILabel mMoodNameLabel;
    public UILabel mMoodNameValue;
    public UIRichText mMoodEffectLabel;
    public UIPrefabPool mMoodItemPool;
    public UIGridPlusComp mMoodContainer;

    public UIProgressBar mMoodProgressBar;
    public UILabel mMoodValueLabel;
    public UIPrefabPool mGiftItemPool;
    public UIGridPlusComp mGiftContainer;
    public GameObject mGiftPanel;
    public GameObject mNoGiftPanel;
    public UIButton mGoShopBtn;

    private Pet mPet;
    private List<PetMoodItem> moodItemList = new List<PetMoodItem>();
    private List<PetGiftItem> giftItemList = new List<PetGiftItem>();
    /// <summary>
    /// Indexed by PetMoodLevel values, so entry order must follow that enum.
    /// </summary>
    private List<PetMoodTemplate> mMoodList;

    public void SetData(Pet pet, List<PetMoodTemplate> moodList, List<Item> giftList,
        PetGiftItem.OnClickGiftBtn OnClickGiftBtnHandler)
    {
        mPet = pet;
        mMoodList = moodList;
        SetMoodContainer(pet, moodList, null);
        SetProgressBarValue2();
        // Shows the current value over the AddUp entry's maximum, with the maximum wrapped in NGUI
        // colour markup.
        mMoodValueLabel.text = pet.mMoodValue + "/[88D52C]" + mMoodList[(int) PetMoodLevel.PML_AddUp].mMaxMoodValue + "[-]";
        NGUITools.SetActive(mGiftPanel, giftList.Count > 0);
        NGUITools.SetActive(mNoGiftPanel, giftList.Count == 0);

        // With no gifts the pool is left as it is and only the empty-gift panel shows.
        if (giftList.Count > 0)
        {
            // Resizes the pooled slots to the gift count and fills giftItemList through ref.
            mGiftItemPool.SetSpawnCount(giftList.Count, ref giftItemList);

            for (int i = 0; i < giftItemList.Count; ++i)
            {
                if (giftList[i] != null)
                {
                    giftItemList[i].mOnClickGiftBtnHandler = OnClickGiftBtnHandler;
                    giftItemList[i].SetData(giftList[i]);
                }
                else
                {
                    // Stops at the first null gift; later slots keep their earlier data.
                    break;
                }
            }
            mGiftContainer.repositionNow = true;
        }
    }

    /// <summary>
    /// Maps mood onto five equal bands of the bar, one per level from Starve to AddUp. The level
    /// picks a band base from 0.2 to 0.8, and the fraction between neighbouring entries'
    /// mMaxMoodValue fills the remaining 0.2.
    /// </summary>
    private void SetProgressBarValue2()
    {
        LogWrapper.LogInfo("mMoodLevel:" + mPet.mMoodLevel);
        LogWrapper.LogInfo("mMoodValue:" + mPet.mMoodValue);
        float value = 0f;
        if (mPet.mMoodLevel > mMoodList[(int)PetMoodLevel.PML_FullMood].mMoodLevel)
        {
            // E.g. FullMood max 80, AddUp max 100 and mood 90 give (90-80)/(100-80)=0.5, so the
            // bar shows 0.8+0.1=0.9. The *1.0f on the numerator forces float division.
            value = ((mPet.mMoodValue - mMoodList[(int)PetMoodLevel.PML_FullMood].mMaxMoodValue) * 1.0f/
                (mMoodList[(int) PetMoodLevel.PML_AddUp].mMaxMoodValue -
                 mMoodList[(int) PetMoodLevel.PML_FullMood].mMaxMoodValue)*1.0f);
            mMoodProgressBar.value = 0.8f + value*0.2f;
        }
        else if (mPet.mMoodLevel > mMoodList[(int)PetMoodLevel.PML_Solid].mMoodLevel)
        {
            value = ((mPet.mMoodValue - mMoodList[(int)PetMoodLevel.PML_Solid].mMaxMoodValue) * 1.0f/
                (mMoodList[(int)PetMoodLevel.PML_FullMood].mMaxMoodValue -
                 mMoodList[(int)PetMoodLevel.PML_Solid].mMaxMoodValue)*1.0f);
            mMoodProgressBar.value = 0.6f + value * 0.2f;
        }
        else if (mPet.mMoodLevel > mMoodList[(int)PetMoodLevel.PML_Hungry].mMoodLevel)
        {
            value = ((mPet.mMoodValue - mMoodList[(int)PetMoodLevel.PML_Hungry].mMaxMoodValue) * 1.0f/
                (mMoodList[(int)PetMoodLevel.PML_Solid].mMaxMoodValue -
                 mMoodList[(int)PetMoodLevel.PML_Hungry].mMaxMoodValue)*1.0f);
            mMoodProgressBar.value = 0.4f + value * 0.2f;
        }
        else if (mPet.mMoodLevel >= mMoodList[(int)PetMoodLevel.PML_Starve].mMoodLevel)
        {
            // A mood of 0 empties the bar instead of using the Starve band formula.
            if (mPet.mMoodValue != 0)
            {
                value = ((mPet.mMoodValue - mMoodList[(int) PetMoodLevel.PML_Starve].mMaxMoodValue)*1.0f/
                         (mMoodList[(int) PetMoodLevel.PML_Hungry].mMaxMoodValue -
                          mMoodList[(int) PetMoodLevel.PML_Starve].mMaxMoodValue)*1.0f);
                mMoodProgressBar.value = 0.2f + value*0.2f;
            }
            else
            {
                mMoodProgressBar.value = 0f;
            }
        }
    }
    
    private void SetProgressBarValue()
    {
        int mood;
        int mood2;
        if (mPet.mMoodLevel > 0)
        {
            mood = mPet.mMoodValue - mMoodList[mPet.mMoodLevel - 1].mMaxMoodValue;
            mood2 = mMoodList[mPet.mMoodLevel].mMaxMoodValue - mMoodList[mPet.mMoodLevel - 1].mMaxMoodValue;
        }
        else
        {
            mood = mPet.mMoodValue;
            mood2 = mMoodList[0].mMaxMoodValue;
        }

        if (mood2 != 0)
        {
            if (mPet.mMoodLevel >= mMoodList[(int)PetMoodLevel.PML_FullMood].mMoodLevel)
            {
                float value = ((mPet.mMoodValue - mMoodList[(int)PetMoodLevel.PML_FullMood].mMaxMoodValue) * 1.0f /
                    (mMoodList[(int)PetMoodLevel.PML_AddUp].mMaxMoodValue -
                     mMoodList[(int)PetMoodLevel.PML_FullMood].mMaxMoodValue) * 1.0f);
                mMoodProgressBar.value = 0.8f + value*0.2f;
            }
            else
            {
                mMoodProgressBar.value = (mPet.mMoodLevel + mood/mood2)*0.2f;
            }
        }
        else
        {
            mMoodProgressBar.value = mPet.mMoodLevel*0.2f;
        }
    }

    private void SetMoodContainer(Pet pet, List<PetMoodTemplate> moodList, PetMoodTemplate selectedMood = null) {
        // Resizes the pooled mood slots to the length of the level list.
        mMoodItemPool.SetSpawnCount(moodList.Count, ref moodItemList);

        if (pet == null)
        {
            LogWrapper.LogError("select pet is null");
        }
        for (int i = 0; i < moodItemList.Count; ++i) {
            if (moodList[i] != null) {
                // The handler is assigned before SetData because SetData calls it straight away
                // for the selected level.
                moodItemList[i].mOnClickMoodBtnHandler = OnClickMoodItemHandler;
                // Levels are compared by reference with pet.mMoodLevelInfo. With selectedMood
                // null, the current level is both lit and selected.
                moodItemList[i].SetData(moodList[i], moodList[i] == pet.mMoodLevelInfo, moodList[i] == (selectedMood != null ? selectedMood : pet.mMoodLevelInfo));
            } else {
                break;
            }
        }
        mMoodContainer.repositionNow = true;
    }

    /// <summary>
    /// Updates the detail text for the chosen level and moves the pointer to its item.
    /// </summary>
    private void OnClickMoodItemHandler(PetMoodTemplate petMood) {
        mMoodNameLabel.text = petMood != mPet.mMoodLevelInfo ? LanguageMgr.languageData.petMood_mood : LanguageMgr.languageData.petMood_nowMood;
        mMoodNameValue.text = petMood.mName;
        // mAddExp is multiplied by 100 before formatting, e.g. 0.15 becomes 15.
        mMoodEffectLabel.text = string.Format(LanguageMgr.languageData.petMood_getExp, petMood.mAddExp*100);

        // Walks moodItemList but tests mMoodList at the same index, so both lists must match in
        // order and length.
        for (int i = 0; i < moodItemList.Count; ++i)
        {
            if (mMoodList[i] != null)
            {
                moodItemList[i].SetSelect(mMoodList[i] == petMood);
            }
        }

        // Details stay in full colour only for the pet's current level; any other level is shown
        // gray.
        if (petMood==mPet.mMoodLevelInfo)
        {
            GetPaintAllWidgets(mMoodNameLabel).ResetAllWidget();
            GetPaintAllWidgets(mMoodNameValue).ResetAllWidget();
            GetPaintAllWidgets(mMoodEffectLabel).ResetAllWidget();
        }
        else
        {
            GetPaintAllWidgets(mMoodNameLabel).paintColor = Color.gray;
            GetPaintAllWidgets(mMoodNameLabel).GrayAllWidgets();
            GetPaintAllWidgets(mMoodNameValue).paintColor = Color.gray;
            GetPaintAllWidgets(mMoodNameValue).GrayAllWidgets();
            GetPaintAllWidgets(mMoodEffectLabel).paintColor = Color.gray;
            GetPaintAllWidgets(mMoodEffectLabel).GrayAllWidgets();
        }
    }
    /// <summary>
    /// AddMissingComponent returns the label's existing paint component or adds one, so repeated
    /// calls reuse it.
    /// </summary>
    private UIPaintAllWidgets GetPaintAllWidgets(UILabel label)
    {
        return NGUITools.AddMissingComponent<UIPaintAllWidgets>(label.gameObject);
    }
    private UIPaintAllWidgets GetPaintAllWidgets(UIRichText richLabel)
    {
        return NGUITools.AddMissingComponent<UIPaintAllWidgets>(richLabel.gameObject);
    }

    public void Dispose()
    {
        
    }
}
