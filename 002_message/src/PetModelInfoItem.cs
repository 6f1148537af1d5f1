/*
 * Shows a pet's detail card in two modes. One is an owned Pet, with clickable skills, a map
 * button, nest position, fight flag, level progress, mood and wash attributes. The other is a
 * PetTemplate preview with fixed defaults and zeroed attributes. Both SetData overloads toggle
 * mNoModel and mModelPanel on null, fill the labels and can load the model through modelLoader.
 * The exp preview and the attribute label array are created on first use and kept, so later calls
 * only show, hide or refill them.
 */
using UnityEngine;
using ArtSharedDll;
using Spark;
using Logic;

public class PetModelInfoItem : MonoBehaviour
{
    public GameObject mNoModel;
    public GameObject mModelPanel;

    public CardModelContainer modelLoader;

    public UITexture avatarTexture;

    public UILabel mNameLabel;
    public UILabel mPosLabel;
    public UISprite mFightFlag;
    public GameObject mCardExpPreviewContainer;
    public GameObject mCardExpPreview_Prefab;
    private CardExpPreviewItem mCardExpPreviewItem;
    public UILabel mTopLevelLabel;
    public PetSkillBriefItem mSkill1;
    public PetSkillBriefItem mSkill2;
    public UILabel mMoodNameLabel;
    public UISprite mMoodIcon;

    public OnClickSkillItem onClickSkillItemHandler;
    public delegate void OnClickSkillItem(Pet pet);

    public GameObject moodBasePanel;

    public UIGridPlusComp attriGrid;
    /// <summary>
    /// Stays null until SetAttri or SetEmptyAttri fetches the grid's child labels, including
    /// inactive ones.
    /// </summary>
    public UIRichText[] attriTexts;

    public UIButton mapBtn;
    public OnClickPetMapHandler onClickPetMapHandler;
    public delegate void OnClickPetMapHandler(Pet c);
    private Pet mPet;
    private PetTemplate mPetTemplate;

    public void SetData(Pet pet, bool autoLoadModel = false)
    {
        mPet = pet;
        NGUITools.SetActive(moodBasePanel, false);
        NGUITools.SetActive(mNoModel, pet == null);
        NGUITools.SetActive(mModelPanel, pet != null);

        if (pet != null)
        {
            NGUITools.SetActive(mapBtn.gameObject, true);
            // This callback and the skill-click callbacks read mPet when clicked rather than
            // capturing the pet passed here, so they report whatever mPet holds at click time.
            EventDelegate.Set(mapBtn.onClick, () => {
                if (onClickPetMapHandler != null)
                {
                    onClickPetMapHandler(mPet);
                }
            });

            // Assigning onClick replaces any earlier listener, so repeated SetData calls do not
            // stack handlers.
            UIEventListener.Get(mSkill1.gameObject).onClick = rego =>
            {
                if (onClickSkillItemHandler != null)
                {
                    onClickSkillItemHandler(mPet);
                }
            };
            UIEventListener.Get(mSkill2.gameObject).onClick = rego =>
            {
                if (onClickSkillItemHandler != null)
                {
                    onClickSkillItemHandler(mPet);
                }
            };

            mNameLabel.text = pet.mName;
            mNameLabel.color = CardUtil.GetPetCardTextColor(pet.mQua);
            // A pet with no nest hides the position label. Otherwise, the label shows the nest's
            // template id through the localized format.
            if (mPet.mNest == null)
            {
                NGUITools.SetActive(mPosLabel.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(mPosLabel.gameObject, true);
                mPosLabel.text = string.Format(LanguageMgr.languageData.petBag_trainPos, mPet.mNest.mTemplateId);
            }
            NGUITools.SetActive(mFightFlag.gameObject, pet.mIsFight);
            // Level 20 is the cap here. At 20 or above, the fixed "Lv.20" label shows and any exp
            // preview hides. At 19, the label hides and the preview shows, created on first need,
            // with the level, the exp and the exp needed to level up.
            NGUITools.SetActive(mTopLevelLabel.gameObject, mPet.mLevel >= 20);
            mTopLevelLabel.text = string.Format("Lv.{0}", 20);
            if (mCardExpPreviewItem != null)
            {
                NGUITools.SetActive(mCardExpPreviewItem.gameObject, mPet.mLevel < 20);
            }

            if (mPet.mLevel < 20)
            {
                if (mCardExpPreviewItem == null)
                {
                    GameObject go = NGUITools.AddChild(mCardExpPreviewContainer, mCardExpPreview_Prefab);
                    mCardExpPreviewItem = go.GetComponent<CardExpPreviewItem>();
                }
                mCardExpPreviewItem.SetBgVisible(false);
                mCardExpPreviewItem.SetData(mPet.mLevel, mPet.mLevel, (int)mPet.mExp, 0, mPet.GetLevelUpgradeExp());
            }
            mSkill1.SetData(mPet.mManualSkill.mName, mPet.mManualSkillLevel, -1, true);
            mSkill2.SetData(mPet.mPassiveSkill.mName, mPet.mPassiveSkillLevel, -1, true);
            
            mMoodNameLabel.text = mPet.mMoodLevelInfo.mName;
            // The sprite name is built from the mood level, so mood level 2 gives "petMoodIcon-2".
            mMoodIcon.spriteName = "petMoodIcon-" + mPet.mMoodLevel;
            if (autoLoadModel)
            {
                LoadModel(pet.mAppearanceData);
            }
            SetAttri();
        }
    }

    private void SetAttri()
    {
        if (attriTexts == null)
        {
            attriTexts = attriGrid.GetComponentsInChildren<UIRichText>(true);
        }
        for (int i = 0; i < attriTexts.Length; i++)
        {
            attriTexts[i].text = string.Empty;
        }
        int j = 0;
        // Each wash attribute fills the next label in dictionary order, with its value
        // integer-divided by 10000, so 15000 shows as 1.
        foreach (var pair in mPet.mWashAttrs)
        {
            attriTexts[j].text = GetAttriText(pair.Key, pair.Value / 10000);
            j++;
        }
        attriGrid.Reposition();
    }

    private string GetAttriText(GeneralsEffectType generalsEffectType, int value)
    {
        return ModuleUtility.GetGeneralEffectNameShowStr(generalsEffectType) + "  " + string.Format("<font name='Arial'>{0}</font>", value);
    }

    public void SetData(PetTemplate petTemplate, AvatarAppearanceData avatarData, SkillInfo skillInfo, SkillInfo pSkillInfo, bool autoLoadModel = false)
    {
        mPetTemplate = petTemplate;
        NGUITools.SetActive(moodBasePanel, false);
        NGUITools.SetActive(mNoModel, petTemplate == null);
        NGUITools.SetActive(mModelPanel, petTemplate != null);

        if (petTemplate != null)
        {
            // A template preview has no map action, nest, fight state or level progress, so those
            // parts are hidden.
            NGUITools.SetActive(mapBtn.gameObject, false);
            mNameLabel.text = petTemplate.mName;
            mNameLabel.color = CardUtil.GetPetCardTextColor(petTemplate.mQua);
            NGUITools.SetActive(mPosLabel.gameObject, false);
            NGUITools.SetActive(mFightFlag.gameObject, false);
            NGUITools.SetActive(mTopLevelLabel.gameObject, false);
            if (mCardExpPreviewItem != null)
            {
                NGUITools.SetActive(mCardExpPreviewItem.gameObject, false);
            }
            mSkill1.SetData(skillInfo.mName, 1, -1, true);
            // The passive skill shows level mInitAdvancedLev + 1, so 0 gives 1. The manual skill
            // is fixed at level 1, and the mood is fixed to the glad name and icon 3.
            mSkill2.SetData(pSkillInfo.mName, petTemplate.mInitAdvancedLev + 1, -1, true);
            mMoodNameLabel.text = LanguageMgr.languageData.petBag_glad;
            mMoodIcon.spriteName = "petMoodIcon-3";
            if (autoLoadModel)
            {
                LoadModel(avatarData);
            }
            SetEmptyAttri();
        }
    }

    private void SetEmptyAttri()
    {
        if (attriTexts == null)
        {
            attriTexts = attriGrid.GetComponentsInChildren<UIRichText>(true);
        }
        // Labels get effect types by index: 0 attack, 1 physical defence, 2 magic defence and 3
        // HP. The type is not reset inside the loop, so any label past index 3 also shows HP.
        // Every value shown is 0.
        GeneralsEffectType type = GeneralsEffectType.GET_AddAttack;
        for (int i = 0; i < attriTexts.Length; i++)
        {
            if(i == 1)
            {
                type = GeneralsEffectType.GET_AddPhyDef;
            }
            if(i == 2)
            {
                type = GeneralsEffectType.GET_AddMagicDef;
            }
            if(i == 3)
            {
                type = GeneralsEffectType.GET_AddHp;
            }
            attriTexts[i].text = GetAttriText(type, 0);
        }
        attriGrid.Reposition();
    }

    public void LoadModel(AvatarAppearanceData avatarData)
    {
        modelLoader.SetData(avatarData, false, false, null);
    }
    void OnDestroy()
    {
        // Releases the render texture behind avatarTexture when this component is destroyed, which
        // frees its GPU-side memory.
        RenderTexture rt = avatarTexture.mainTexture as RenderTexture;
        rt.Release();
    }
}
