/*
 * Drives the disaster upgrade screen for a general card. SetData shows the model and star counts,
 * the current disaster's cost and effects, up to three disaster entries, a reward hint and
 * attribute values. It then spawns the particle effect and passes it to the floating labels.
 * PlayAttrEffect animates each attribute the current disaster raises, using tweens or pooled rows.
 * The IsAdd, HavePlayEffect and IsOneKey flags steer later calls, and Dispose resets them and
 * destroys the effect.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;

public class DisasterWindow : UIBasePane
{
    public delegate void VoidDelegate();
    public CardModelContainer modelLoader;
    public UIButton mRuleBtn;
    public UILabel mStarTotalLabel;
    public UILabel mStarCostLabel;
    public UILabel mSilverCostLabel;
    public UIRichText mUpdateTipsLabel;
    public UILabel mCompleteTipsLabel;
    public GameObject disasterItems;
    public DisasterItem mDisasterItem1;
    public DisasterItem mDisasterItem2;
    public DisasterItem mDisasterItem3;

    public DisasterEffectLabel effectLabel;
    public Camera effectCamera;
    /// <summary>
    /// Returns the effect spawned by the latest SetData call, or null before the first call.
    /// </summary>
    public DisasterEffectData DisasEffect
    {
        get
        {
            return disasEffect;
        }
    }

    private ArtSharedDll.DisasterEffectData disasEffect;
    public GameObject mDisasterInfoContainer;
    public UIButton oneKeyBtn;
    public GameAnimationShowAttr animShowAttr;
    public UIPrefabPool cardAttrItemPool;
    public UIGridPlusComp gridContainer;
    private List<CardAttributeItem> cardAttrItems = new List<CardAttributeItem>();

    public UIGridPlusComp curAttrGrid;
    public DisasterAttrItem curAttrItem1;
    public DisasterAttrItem curAttrItem2;
    public UILabel capatinValueLabel;
    public UILabel forceValueLabel;
    public UILabel magicValueLabel;
    /// <summary>
    /// Colors are given on a 0 to 255 scale and divided by 255 into Unity's 0 to 1 range. The
    /// before color is set when a tween starts, and the after color when it finishes.
    /// </summary>
    public Color valueBeforeColor = new Color(255 / 255f, 206 / 255f, 55 / 255f);
    public Color valueAfterColor = new Color(141 / 255f, 197 / 255f, 19 / 255f);
    public UITweener capatineValueTween;
    public UITweener forceValueTween;
    public UITweener magicValueTween;
    public UIPrefabPool mAttrirPool;
    public UIGridPlusComp mAttrirGrid;
    public UIPrefabPool effectPool;
    /// <summary>
    /// Rows in mAttrirGrid, never spawned past four; SetAttrLabel fills them and PlayAttrEffect
    /// animates them or adds more.
    /// </summary>
    private List<DisasterAttrItem> attrItems = new List<DisasterAttrItem>();
    /// <summary>
    /// The current disaster's effect list, replaced only when SetCurEffects sees a non-null current
    /// disaster.
    /// </summary>
    private List<GeneralsEffect> effects = new List<GeneralsEffect>();
    /// <summary>
    /// Particle scaling is applied once per spawned effect; Dispose clears this so the next effect
    /// is scaled again.
    /// </summary>
    private bool haveSetScale = false;
    public Camera avaterCamera;
    private Catastrophe mCurDisaster;
    private DisasterItem.OnClickItem mClickHander;
    private EventDelegate capTweenEvent;
    private EventDelegate forTweenEvent;
    private EventDelegate magTweenEvent;

    /// <summary>
    /// disasters must not be null, because SetDisasterItems reads its Count. The effect is spawned
    /// before SetDisasterItems and SetTransformGameobject, since both use it.
    /// </summary>
    public void SetData(bool isComplete,GeneralsCard mGeneralsCard,int starTotal,List<AttrShowAddValue> attrsAdd,
                                                                List<Catastrophe> disasters = null,
                                                               Catastrophe curDisaster = null,
                                                               Catastrophe rewardCatastrophe = null,
                                                                int disasterNeedNum = -1,
                                                                DisasterItem.OnClickItem clickHander = null,
                                                                DisasterEffectData.OnEffectComplete OnEffectComplete = null)
    {
        mClickHander = clickHander;
        mCurDisaster = curDisaster;
        if (mGeneralsCard != null)
        {
            modelLoader.SetData(mGeneralsCard.mAppearanceData);
        }
        mStarTotalLabel.text = starTotal.ToString();
        // The pool call returns the effect instance that every later step in this method works on.
        disasEffect = effectPool.SetSpawnCount<DisasterEffectData>();
        disasEffect.onEffectComplete = OnEffectComplete;
    
        if (!haveSetScale)
        {
            ArtSharedDll.ParticleScaling_all[] particleScalingScript = disasEffect.GetComponentsInChildren<ArtSharedDll.ParticleScaling_all>();
            int sals = particleScalingScript.Length;
            LogWrapper.LogInfo("sals.Length=" + sals);
            // Scales the particles by the window's world scale; for example, a lossyScale.x of
            // 0.003125 gives 0.003125 × 320 = 1.
            float scale = this.transform.lossyScale.x * 320f;
            for (int i = 0; i < sals; i++)
            {
                particleScalingScript[i].psGlobalScale = new Vector3(scale, scale, scale);
            }
            haveSetScale = true;
        }
        // The container is activated before SetDisasterItems so that activeInHierarchy checks
        // there reflect only each item's own state.
        NGUITools.SetActive(disasterItems, true);
        SetCurEffects();
        SetDisasterItems(disasters);
        SetOtherRewardTips(isComplete, rewardCatastrophe, disasterNeedNum);
        SetAttrLabel(attrsAdd);
        effectLabel.SetTransformGameobject(disasEffect, effectCamera);
    }
    /// <summary>
    /// Each of the three tweens, when finished, switches its label to valueAfterColor and then
    /// calls freshWindow and unlock. If several tweens play, each one makes both calls.
    /// </summary>
    public void SetEventDelegate(VoidDelegate freshWindow, VoidDelegate unlock) {
        capTweenEvent = new EventDelegate(() =>
        {
            capatinValueLabel.color = valueAfterColor;
            freshWindow();
            unlock();
        });
        // EventDelegate.Set replaces the tween's finished list, so calling this again does not
        // stack handlers.
        EventDelegate.Set(capatineValueTween.onFinished, capTweenEvent);
        forTweenEvent = new EventDelegate(() =>{
            forceValueLabel.color = valueAfterColor;
            freshWindow();
            unlock();
        });
        EventDelegate.Set(forceValueTween.onFinished, forTweenEvent);
        magTweenEvent = new EventDelegate(() =>{
            magicValueLabel.color = valueAfterColor;
            freshWindow();
            unlock();
        });
        EventDelegate.Set(magicValueTween.onFinished, magTweenEvent);

    }

    /// <summary>
    /// When true, SetAttrLabel updates existing rows by effect type instead of spawning the row set
    /// again.
    /// </summary>
    public bool IsAdd
    {
        set { isAdd = value; }
    }

    /// <summary>
    /// When true, SetDisasterItems leaves the effect's active parts unchanged.
    /// </summary>
    public bool HavePlayEffect {
        set { havePlayEffect = value;}
    }

    bool isAdd = false;
    bool havePlayEffect = false;
    bool isOneKey = false;
    public void ShowUpdateAttrs(List<AttrShowAddValue> mAddAttr)
    {
        animShowAttr.Reset();
        animShowAttr.AddAttrShow(mAddAttr, true);
    }

    /// <summary>
    /// Turning the colliders off stops NGUI from delivering clicks to the three entries.
    /// </summary>
    public void SetDisasterItem(bool isEnable)
    {
        mDisasterItem1.collider.enabled = isEnable;
        mDisasterItem2.collider.enabled = isEnable;
        mDisasterItem3.collider.enabled = isEnable;
    }

    public bool IsOneKey
    {
        set { isOneKey = value; }
    }

    /// <summary>
    /// Starts a tween for each captain, force or magic effect and plays each row whose type matches
    /// an effect. Effects still unmatched get new rows, up to four in total, shown as "+0". If
    /// nothing starts, unlock is called at once so input is not left locked.
    /// </summary>
    public void PlayAttrEffect(DisasterAttrItem.VoidDele initWindow, DisasterAttrItem.VoidDele unlock)
    {
        bool isPlaying = false;
        List<GeneralsEffect> allTypes = new List<GeneralsEffect>();
        int i = 0;
        for (i = 0; i < attrItems.Count; i++)
        {
            // Existing rows get the callbacks first, so a matched row reports back when its
            // animation ends.
            attrItems[i].SetOnFinishDele(initWindow, unlock);
        }

        int j = 0;
        for(j = 0; j<effects.Count;j++)
        {
            allTypes.Add(effects[j]);
        }

        List<GeneralsEffect> removeEffect = new List<GeneralsEffect>();
        for (int j1 = 0; j1 < allTypes.Count; j1++)
        {
            switch (allTypes[j1].mType)
            {
                case GeneralsEffectType.GET_AddCaptain:
                    capatinValueLabel.color = valueBeforeColor;
                    capatineValueTween.ResetToBeginning();
                    capatineValueTween.PlayForward();
                    removeEffect.Add(allTypes[j1]);
                    isPlaying = true;
                    break;
                case GeneralsEffectType.GET_AddForce:
                    forceValueLabel.color = valueBeforeColor;
                    forceValueTween.ResetToBeginning();
                    forceValueTween.PlayForward();
                    removeEffect.Add(allTypes[j1]);
                    isPlaying = true;
                    break;
                case GeneralsEffectType.GET_AddMagic:
                    magicValueLabel.color = valueBeforeColor;
                    magicValueTween.ResetToBeginning();
                    magicValueTween.PlayForward();
                    removeEffect.Add(allTypes[j1]);
                    isPlaying = true;
                    break;
            }
            for (int _i = 0; _i < attrItems.Count; _i++)
            {
                if (allTypes[j1].mType == attrItems[_i].EffectType)
                {
                    attrItems[_i].PlayAttrEffect();
                    removeEffect.Add(allTypes[j1]);
                    isPlaying = true;
                    break;
                }
            }
        }
        for (int r = 0; r < removeEffect.Count; r++)
        {
            allTypes.Remove(removeEffect[r]);
        }
        if (allTypes.Count > 0 && attrItems.Count < 4)
        {
            // Example: with 2 rows and 3 unmatched effects, totalCount is min(5, 4) = 4, so two
            // new rows are added.
            int totalCount = Mathf.Min(attrItems.Count + allTypes.Count, 4);
            mAttrirPool.SetSpawnCount<DisasterAttrItem>(totalCount, ref attrItems);
            // Setting isAdd makes the next SetAttrLabel update these rows in place instead of
            // spawning them again.
            isAdd = true;
            mAttrirGrid.repositionNow = true;
            int n = 0;
            // n walks the rows, while nn advances only when an empty row (GET_Invalid) takes the
            // next unmatched effect.
            for (int nn = 0; n < totalCount; n++)
            {
                if (attrItems[n].EffectType == GeneralsEffectType.GET_Invalid) {
                    attrItems[n].setData(ModuleUtility.GetGeneralEffectNameShowStr(allTypes[nn].mType), "+0", allTypes[nn].mType);
                    attrItems[n].SetOnFinishDele(initWindow, unlock);
                    attrItems[n].PlayAttrEffect();
                    isPlaying = true;
                    nn++;
                }
            }
        }
        if (!isPlaying)
        {
            unlock();
        }
    }
    /// <summary>
    /// Needs the template to have at least one effect, because effects[0] is read. Only the first
    /// two effects are shown. With no current disaster, the info block and one-key button are
    /// hidden and the completion tip is shown.
    /// </summary>
    void SetCurEffects()
    {
        if (mCurDisaster != null)
        {
            mStarCostLabel.text = mCurDisaster.mTemplate.mCostStar.ToString();
            mSilverCostLabel.text = mCurDisaster.mTemplate.mCostMoney.ToString();
            effects = mCurDisaster.mTemplate.mEffects;
            int minCount = Mathf.Min(2, effects.Count);
            curAttrItem1.setData(ModuleUtility.GetGeneralEffectNameShowStr(effects[0].mType), "+" + effects[0].mParam.ToString(), effects[0].mType);
            NGUITools.SetActive(curAttrItem2.gameObject, minCount == 2);
            if (minCount == 2)
            {
                curAttrItem2.setData(ModuleUtility.GetGeneralEffectNameShowStr(effects[1].mType), "+" + effects[1].mParam.ToString(), effects[1].mType);
            }
            curAttrGrid.repositionNow = true;
        }
        NGUITools.SetActive(mDisasterInfoContainer, mCurDisaster!=null);
        NGUITools.SetActive(mCompleteTipsLabel.gameObject, mCurDisaster==null);
        NGUITools.SetActive(oneKeyBtn.gameObject, mCurDisaster != null);
    }

    /// <summary>
    /// Shown only while not complete. A nonzero need count fills disaster_TipsLabel with the count
    /// in rich-text markup. A zero count uses disaster_CurTipsLabel. Both pick the new-card or bond
    /// word from the type of the reward's first other reward.
    /// </summary>
    void SetOtherRewardTips(bool complete, Catastrophe rewardCatastrophe = null, int disasterNeedNum = -1)
    {
        if (!complete)
        {
            if (rewardCatastrophe != null)
            {
                if (disasterNeedNum != 0)
                {
                    mUpdateTipsLabel.text = string.Format(LanguageMgr.languageData.disaster_TipsLabel,
                                             " <font name='Arial' size='20' color='#ffce37'><effect style='shadow' color='#251010bf'>" + disasterNeedNum.ToString() + "</effect></font> ",
                                             ((CatastropheOtherReward)rewardCatastrophe.mTemplate.mOtherReward[0].mType) == CatastropheOtherReward.COTR_NewCard ? LanguageMgr.languageData.disaster_NewCardStr : LanguageMgr.languageData.disaster_fatter);
                }
                else {
                    mUpdateTipsLabel.text =  string.Format(LanguageMgr.languageData.disaster_CurTipsLabel,
                                             ((CatastropheOtherReward)rewardCatastrophe.mTemplate.mOtherReward[0].mType) == CatastropheOtherReward.COTR_NewCard ? LanguageMgr.languageData.disaster_NewCardStr : LanguageMgr.languageData.disaster_fatter);
                }
            }
            else {
                mUpdateTipsLabel.text = string.Empty;
            }
        }
        NGUITools.SetActive(mUpdateTipsLabel.gameObject, !complete);
    }

    /// <summary>
    /// Any count other than one fills up to three entries and hides entries for null disasters;
    /// with two disasters the third entry is hidden. A count of zero changes no entry. A single
    /// disaster shows only the first entry and, unless an effect has already played, turns on every
    /// effect part.
    /// </summary>
    void SetDisasterItems(List<Catastrophe> disasters = null)
    {
        List<DisasterItem> items = new List<DisasterItem>();
        items.Add(mDisasterItem1);
        items.Add(mDisasterItem2);
        items.Add(mDisasterItem3);
        if (disasters.Count != 1)
        {
            for (int i = 0; i < disasters.Count; i++)
            {
                Catastrophe disaster = disasters[i];
                if (i < 3)
                {

                    if (disaster != null)
                    {
                        DisasterItem item = items[i];
                        item.onClickItemHandler = mClickHander;
                        item.SetData(disaster);
                    }
                    NGUITools.SetActive(items[i].gameObject, disaster != null);
                }
            }
            if (disasters.Count == 2)
            {
                NGUITools.SetActive(items[2].gameObject, false);
            }

            // If the first entry is hidden, the effect's first part is switched off; if the third
            // is hidden, SetLastActive is called. Both are skipped once an effect has played.
            if (!mDisasterItem1.gameObject.activeInHierarchy && !havePlayEffect)
            {
                disasEffect.SetFirstActive(false, true, true);
            }
            if (!mDisasterItem3.gameObject.activeInHierarchy && !havePlayEffect)
            {
                disasEffect.SetLastActive();
            }
        }
        else {
            for (int j = 1; j < items.Count; j++)
            {
                NGUITools.SetActive(items[j].gameObject, false);
            }
            
            items[0].SetData(disasters[0]);
            if (!havePlayEffect)
            {
                disasEffect.SetAllActive();
            }
            // In one-key mode, the first02 and first01_effect parts are hidden even with a single
            // disaster.
            if (isOneKey)
            {
                NGUITools.SetActive(disasEffect.first02, false);
                NGUITools.SetActive(disasEffect.first01_effect, false);
            }
        }
        // Hidden entries keep their earlier text, and that text is still copied to the effect
        // labels.
        effectLabel.SetData(mDisasterItem1.nameLabael.text, mDisasterItem2.nameLabael.text, mDisasterItem3.nameLabael.text);
    }

    /// <summary>
    /// Captain, force and magic values go to their own labels, and the other attributes go to rows.
    /// Attributes whose display name is longer than four characters get no row, so a five-character
    /// name is dropped. With isAdd set, only rows with a matching type are updated; otherwise
    /// min(count, 4) rows are spawned again.
    /// </summary>
    private void SetAttrLabel(List<AttrShowAddValue> attrss, bool isPlayAttrEffect = false)
    {
        List<AttrShowAddValue> allTypes = new List<AttrShowAddValue>();
        int i = 0;
        for (i = 0; i < attrss.Count; i++)
        {
            allTypes.Add(attrss[i]);
        }
        List<AttrShowAddValue> removeAttr = new List<AttrShowAddValue>();
        for (int j1 = 0; j1 < allTypes.Count; j1++)
        {
            switch (allTypes[j1].mAttrType)
            {
                case GeneralsEffectType.GET_AddCaptain:
                    capatinValueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(GeneralsEffectType.GET_AddCaptain, allTypes[j1].mAddValue, false);
                    removeAttr.Add(allTypes[j1]);
                    break;
                case GeneralsEffectType.GET_AddForce:
                    forceValueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(GeneralsEffectType.GET_AddForce, allTypes[j1].mAddValue, false);
                    removeAttr.Add(allTypes[j1]);
                    break;
                case GeneralsEffectType.GET_AddMagic:
                    magicValueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(GeneralsEffectType.GET_AddMagic, allTypes[j1].mAddValue, false);
                    removeAttr.Add(allTypes[j1]);
                    break;
            }
        }
        for (int i1 = 0; i1 < removeAttr.Count; i1++)
        {
            allTypes.Remove(removeAttr[i1]);
        }
        allTypes.RemoveAll(item => { return ModuleUtility.GetGeneralEffectNameShowStr(item.mAttrType).Length > 4; });
        if (isAdd)
        {
            for (int j = 0; j < attrItems.Count; j++)
            {
                for (int k = 0; k < allTypes.Count; k++)
                {
                    if (attrItems[j].EffectType == allTypes[k].mAttrType)
                    {
                        attrItems[j].setData(ModuleUtility.GetGeneralEffectNameShowStr(allTypes[k].mAttrType),
                    ModuleUtility.GetGeneralEffectValueShowStr(allTypes[k].mAttrType, allTypes[k].mAddValue, false), allTypes[k].mAttrType);
                    }
                }
            }
        }
        else {
            int totalCount = Mathf.Min(allTypes.Count, 4);
            mAttrirPool.SetSpawnCount<DisasterAttrItem>(totalCount, ref attrItems);
            for (int j = 0; j < totalCount; j++)
            {
                attrItems[j].setData(ModuleUtility.GetGeneralEffectNameShowStr(allTypes[j].mAttrType),
                    ModuleUtility.GetGeneralEffectValueShowStr(allTypes[j].mAttrType, allTypes[j].mAddValue, false), allTypes[j].mAttrType);
            }
            mAttrirGrid.repositionNow = true;
        }
    }
    public void StopAvatarAnimation()
    {
        modelLoader.StopAnimation();
    }

    public void ResetAvatarAnimation()
    {
        modelLoader.ResetAnimation();
    }

    /// <summary>
    /// Unhooks the tween handlers that SetEventDelegate set and clears all three flags. It destroys
    /// the effect immediately, and clears haveSetScale so the next effect gets scaled.
    /// </summary>
    public void Dispose()
    {
        capatineValueTween.RemoveOnFinished(capTweenEvent);
        forceValueTween.RemoveOnFinished(forTweenEvent);
        magicValueTween.RemoveOnFinished(magTweenEvent);
        havePlayEffect = false;
        isAdd = false;
        Object.DestroyImmediate(disasEffect.gameObject);
        haveSetScale = false;
        isOneKey = false; 
    }
}
