/*
 * Fills one NGUI panel describing a treasure, either from a live Treasure or from a
 * TreasureTemplate, and turns its button clicks into calls on delegates the owner assigns. The
 * Treasure path creates the head card, experience bar and refine slider as children on first use
 * and reuses them afterward. It then refreshes, in order, the attribute line, the
 * refine-or-experience area, the level-unlock attribute list and the button row. The template path
 * has the same shape but hides the owner and shows no action buttons. Refine attributes and fetter
 * lists come from handler delegates, which must be set before SetData reaches the branch that
 * calls them.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class TreasureInfoItem : MonoBehaviour {

    public GameObject ownerGameobject;
    public UILabel ownerLabel;                                   //拥有者
    public GameObject headContainer;
    public GameObject headItem_Prefab;
    /// <summary>
    /// Created once under headContainer by whichever SetData overload runs first, then reused by
    /// both.
    /// </summary>
    GeneralBaseTallCardItem mHeadcardItem;
    public GameObject effectObj;
    public UILabel starValueLabel;                               //星级

    public UISprite attributeSprite;
    public UILabel attributeLabel;                              //属性类型
    public UILabel attributeValueLabel;                         //属性值

    /// <summary>
    /// Base value text saved by the Treasure path; FreshAddValue builds from this copy, not from
    /// the label, so repeated previews replace each other instead of piling up.
    /// </summary>
    string attributeValueStr;                                   //属性值

    public GameObject expContainer;
    public GameObject expItemObj;                               //经验
    /// <summary>
    /// Created lazily by FreshExpPreview and reused afterward.
    /// </summary>
    CardExpPreviewItem mExpItem;

    public GameObject haveContainer;
    public GameObject sliderItemObj;                            //锻造滑动条
    /// <summary>
    /// Created lazily by the refine branch of either fresh method and reused afterward.
    /// </summary>
    RefineSliderItem mSliderItem;
    public UILabel noHaveRefineLabel;                           //无法锻造
    public UITable lockTable;
    public UIPrefabPool lockPrefabPool;
    /// <summary>
    /// Resized by lockPrefabPool.SetSpawnCount to the level-open list's count; entry i shows that
    /// list's entry i.
    /// </summary>
    List<LockAttriItem> lockAttriList = new List<LockAttriItem>();                  //开发属性
    public UIButton checkBtn;
    public UIButton replaceBtn;
    public UIButton unloadBtn;

    public UIButton refineBtn;
    public UIButton reforceBtn;
    public UIGridPlusComp refineAndReforceGrid;  //改造和重铸button

    public UIButton equipButton;                                    //穿戴按钮

    Treasure mTreasure;
    TreasureTemplate mTemplate;

    public delegate void Callback();

    public delegate void OnClickBtnHandler();
    public OnClickBtnHandler onUnloadBtnHandler;
    public OnClickBtnHandler onReplaceBtnHandler;
    public OnClickBtnHandler onCheckFetterHandler;
    public OnClickBtnHandler onEquipBtnHandler;

    /// <summary>
    /// The panel passes 1 for the refine button and 0 for the reforce button.
    /// </summary>
    public delegate void OnClickRefineAndReforceBtnHandler(int index);
    public OnClickRefineAndReforceBtnHandler onClickRefineAndReforceBtnHandler;

    public delegate List<EquipShowAttrValue> OnGetRefineShowAttrHandler(Treasure card);
    public OnGetRefineShowAttrHandler onGetRefineShowAttrHandler;

    public delegate List<FatterShowInfo> GetFetterInfoHandler(Treasure card);
    public GetFetterInfoHandler onGetFetterInforHandler;

    public delegate List<EquipShowAttrValue> OnGetRefineShowAttrTemplateHandler(TreasureTemplate template);
    public OnGetRefineShowAttrTemplateHandler onGetRefineShowAttrTemplateHandler;

    /// <summary>
    /// Steps run in a fixed order: FreshRefineOrExp may overwrite the attribute line and turn the
    /// check button on, and FreshCheckBtn runs after it, so the caller's flag decides the check
    /// button.
    /// </summary>
    public void SetData(Treasure card, bool isShowCheckBtn, bool isShowReplaceBtn, bool isShowUnloadBtn, bool isShowReforceAndRefineBtn = false,bool isShowEquipButton = false)
    {
        mTreasure = card;
        // The owner label appears only when the treasure has an owner and takes that owner's
        // quality color.
        if (card.mOwner != null)
        {
            NGUITools.SetActive(ownerGameobject, true);
            ownerLabel.text = card.mOwner.mName;
            ownerLabel.color = CardUtil.GetGeneralCardTextColor(card.mOwner.mQua);
        }
        else
        {
            NGUITools.SetActive(ownerGameobject, false);
        }

        // The head card is instantiated only on the first call; later calls just refresh its data.
        if (mHeadcardItem == null)
        {
            GameObject itemGo = NGUITools.AddChild(headContainer, headItem_Prefab);
            mHeadcardItem = itemGo.GetComponent<GeneralBaseTallCardItem>();
        }
        mHeadcardItem.inScrollView = false;
        mHeadcardItem.isColliderItem = false;
        mHeadcardItem.SetData(mTreasure, false, true);

        starValueLabel.text = mTreasure.mQua.ToString();              //显示几星

        //属性文字
        List<AttrShowAddValue> curShowAttr = mTreasure.GetTreasureCurShowAttrInfo();
        // Only the first shown attribute is displayed; with none, the labels keep their old text
        // unless FreshRefineOrExp replaces them with the experience line.
        if (curShowAttr.Count != 0)
        {
            attributeSprite.spriteName = CardUtil.GetAttriButeItemIcon(curShowAttr[0].mAttrType);
            attributeLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(curShowAttr[0].mAttrType);
            attributeValueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(curShowAttr[0].mAttrType, curShowAttr[0].mAddValue, false);
            attributeValueStr = attributeValueLabel.text;                                 //显示值
        }

        //经验或者锻造，加号显示
        FreshExpPreview(mTreasure.mLevel);

        // Assumes onGetRefineShowAttrHandler is set and returns at least one entry when the
        // treasure can be refined.
        FreshRefineOrExp();

        //进阶开放属性显示
        FreshLockAttr(mTreasure.mLevel);

        //查看 卸下 替换按钮的显示。
        FreshCheckBtn(isShowCheckBtn);
        FreshRepAndUnlBtn(isShowReplaceBtn, isShowUnloadBtn);

        //重铸按钮 和 改造按钮显示
        FreshReforceAndRefineBtn(isShowReforceAndRefineBtn,mTreasure.mCanRefine);

        // The equip button may be left unassigned in the prefab, so it is touched only when
        // present.
        if (equipButton != null)
        {
            NGUITools.SetActive(equipButton.gameObject, isShowEquipButton);
            EventDelegate.Set(equipButton.onClick, OnClickEquipBtn);
        }

        // EventDelegate.Set replaces earlier listeners, so calling SetData again does not stack
        // click handlers.
        EventDelegate.Set(checkBtn.onClick, OnClickCheckBtn);
        EventDelegate.Set(unloadBtn.onClick, OnClickUnloadBtn);
        EventDelegate.Set(replaceBtn.onClick, OnClickReplaceBtn);

        EventDelegate.Set(refineBtn.onClick, OnClickRefineBtn);
        EventDelegate.Set(reforceBtn.onClick, OnClickReforceBtn);
    }


    public void PlayEffectOrNot(bool isPlay)
    {
        NGUITools.SetActive(effectObj, isPlay);
    }
    /// <summary>
    /// currentLevel带有加号的经验条。
    /// </summary>
    /// <param name="canUpdateLevel"></param>
    /// <param name="addExp"></param>
    public void FreshExpPreview(int canUpdateLevel, int addExp=0)
    {
        if (null == mExpItem)
        {
            GameObject go = NGUITools.AddChild(expContainer, expItemObj);
            mExpItem = go.GetComponent<CardExpPreviewItem>();
        }

        // Passing the current level as canUpdateLevel with addExp 0 shows the bar with no
        // previewed gain; callers pass a higher level and an exp amount to preview an upgrade.
        mExpItem.SetData(mTreasure.mLevel, canUpdateLevel, mTreasure.mExp, addExp, mTreasure.GetLevelUpgradeExp());
    }

    public void FreshAddValue(AttrShowAddValue attrShowAddValue = null)
    {
        // A null or zero addition restores the saved base text; otherwise the formatted addition
        // is appended in an NGUI color tag closed by [-], e.g. base "+100" plus an addition of 20
        // gives "+100" followed by the colored formatted 20.
        if (attrShowAddValue == null || attrShowAddValue.mAddValue == 0f)
        {
            attributeValueLabel.text = attributeValueStr;
        }
        else
        {
            string str = ModuleUtility.GetGeneralEffectValueShowStr(attrShowAddValue.mAttrType, attrShowAddValue.mAddValue, false);
            attributeValueLabel.text = attributeValueStr + "[AEFF00]" + str + "[-]";
        }
    }

    void FreshRefineOrExp()
    {
        // Refinable treasures show the unlock table, the slider container and the check button;
        // the others show the description label instead.
        if (mTreasure.mCanRefine)
        {
            NGUITools.SetActive(lockTable.gameObject, true);
            NGUITools.SetActive(haveContainer, true);
            NGUITools.SetActive(noHaveRefineLabel.gameObject, false);
            NGUITools.SetActive(checkBtn.gameObject, true);

            if (mSliderItem == null)
            {
                GameObject go = NGUITools.AddChild(haveContainer, sliderItemObj);
                mSliderItem = go.GetComponent<RefineSliderItem>();
            }

            //是锻造属性，则展示滑动条
            List<EquipShowAttrValue> curShowAttr = onGetRefineShowAttrHandler(mTreasure);   //每个属性名，当前的属性值，
            // The slider always shows the first refine attribute, with 10 as its fixed scale
            // argument and the treasure's current refine level.
            mSliderItem.SetData(LanguageMgr.languageData.treasure_refine, curShowAttr[0].mAttrType, curShowAttr[0].mCurValue, 10, mTreasure.mRefineLevel);
        }
        else
        {
            List<AttrShowAddValue> curShowAttr = mTreasure.GetTreasureCurShowAttrInfo();
            // With no shown attribute, the attribute row becomes an experience row showing what
            // the treasure gives when consumed, and that text becomes the base for FreshAddValue.
            if(curShowAttr.Count  == 0)
            {
                attributeSprite.spriteName = "shuxing_jingyan";
                attributeLabel.text = LanguageMgr.languageData.rewardInfo_User_Exp;
                attributeValueLabel.text = "+" + mTreasure.GetEatCanGiveExp().ToString();
                attributeValueStr = attributeValueLabel.text;
            }

            NGUITools.SetActive(lockTable.gameObject, false);
            NGUITools.SetActive(haveContainer, false);
            NGUITools.SetActive(noHaveRefineLabel.gameObject, true);
            noHaveRefineLabel.text = mTreasure.mTemplate.mDesc;
            NGUITools.SetActive(checkBtn.gameObject, false);
        }

    }

    /// <summary>
    /// The button follows the flag first, then is hidden again when the fetter handler returns an
    /// empty list; onGetFetterInforHandler must be set whenever the flag is true and a treasure is
    /// loaded.
    /// </summary>
    public void FreshCheckBtn(bool isShowCheckBtn = false)
    {
        NGUITools.SetActive(checkBtn.gameObject, isShowCheckBtn);
        if (isShowCheckBtn && mTreasure != null)
        {
            NGUITools.SetActive(checkBtn.gameObject, (onGetFetterInforHandler(mTreasure).Count != 0));
        }
    }

    public void FreshRepAndUnlBtn(bool isShowReplaceBtn = false, bool isShowUnloadBtn = false)
    {
        NGUITools.SetActive(replaceBtn.gameObject, isShowReplaceBtn);
        NGUITools.SetActive(unloadBtn.gameObject, isShowUnloadBtn);
    }


    public void FreshReforceAndRefineBtn(bool isShowReforceAndRefineBtn,bool canRefine)
    {
        NGUITools.SetActive(refineBtn.gameObject, isShowReforceAndRefineBtn);
        NGUITools.SetActive(reforceBtn.gameObject, isShowReforceAndRefineBtn);
        if (isShowReforceAndRefineBtn)
        {
            // With the pair enabled but refining not allowed, only the reforce button stays
            // visible; the grid is repositioned so it closes the gap.
            if(!canRefine)
            {
                NGUITools.SetActive(refineBtn.gameObject, false);
            }
            refineAndReforceGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// mLevel and mUpdateLevel are passed unchanged to every unlock entry; nothing changes when the
    /// treasure has no level-open entries, so old entries stay as they were.
    /// </summary>
    public void FreshLockAttr(int mLevel, int mUpdateLevel = 0)
    {
        List<TreasureLevelOpen> mTreasureLevelOpen = mTreasure.mLevelOpenList;
        if (mTreasureLevelOpen.Count != 0)
        {
            lockPrefabPool.SetSpawnCount(mTreasureLevelOpen.Count, ref lockAttriList);
            for (int i = 0; i < mTreasureLevelOpen.Count; i++)
            {
                lockAttriList[i].SetData(mTreasureLevelOpen[i], mLevel, mUpdateLevel);
            }
            // Flags the table to re-lay out its rows after their count or content changed.
            lockTable.repositionNow = true;
        }
    }

    void OnClickUnloadBtn()
    {
        if (onUnloadBtnHandler != null)
        {
            onUnloadBtnHandler();
        }
    }

    void OnClickReplaceBtn()
    {
        if (onReplaceBtnHandler != null)
        {
            onReplaceBtnHandler();
        }
    }

    void OnClickCheckBtn()
    {
        if (onCheckFetterHandler != null)
        {
            onCheckFetterHandler();
        }
    }

    void OnClickRefineBtn()
    {
        if (onClickRefineAndReforceBtnHandler != null)
        {
            onClickRefineAndReforceBtnHandler(1);
        }
    }

    void OnClickReforceBtn()
    {
        if (onClickRefineAndReforceBtnHandler != null)
        {
            onClickRefineAndReforceBtnHandler(0);
        }
    }

    void OnClickEquipBtn()
    {
        if(onEquipBtnHandler != null)
        {
            onEquipBtnHandler();
        }
    }



    /// <summary>
    /// 专门用于模板式的赋值，不存在那个加号的粉红色经验条
    /// </summary>
    /// <param name="template"></param>
    public void SetData(TreasureTemplate template)
    {
        // Sets mTemplate but not mTreasure, and never updates attributeValueStr, so FreshAddValue,
        // FreshExpPreview and FreshLockAttr still act on the last Treasure loaded.
        mTemplate = template;
        NGUITools.SetActive(ownerGameobject, false);

        if (mHeadcardItem == null)
        {
            GameObject itemGo = NGUITools.AddChild(headContainer, headItem_Prefab);
            mHeadcardItem = itemGo.GetComponent<GeneralBaseTallCardItem>();
        }
        mHeadcardItem.isColliderItem = false;
        // The head card is built from the template's own fields with the treasure icon folder and
        // card type.
        mHeadcardItem.SetData(mTemplate, mTemplate.mName, mTemplate.mStar, mTemplate.mQua, mTemplate.mHead, "UI/TreasureIcon/", false,
            -1, true, true, CardType.CT_Treasure);



        starValueLabel.text = template.mQua.ToString();              //显示几星

        //属性文字
        List<AttrShowAddValue> curShowAttr = mTemplate.GetTreasureTemplateCurShowAttrInfo();
        if(curShowAttr.Count != 0)
        {
            attributeSprite.spriteName = CardUtil.GetAttriButeItemIcon(curShowAttr[0].mAttrType);
            attributeLabel.text = ModuleUtility.GetGeneralEffectNameShowStr(curShowAttr[0].mAttrType);
            attributeValueLabel.text = ModuleUtility.GetGeneralEffectValueShowStr(curShowAttr[0].mAttrType, curShowAttr[0].mAddValue, false);
        }

        // Assumes onGetRefineShowAttrTemplateHandler is set and returns at least one entry when
        // the template can be refined.
        FreshRefineOrExp_Template();

        //进阶开放属性显示
        List<TreasureLevelOpen> mTreasureLevelOpen = mTemplate.mLevelOpenList;
        if (mTreasureLevelOpen.Count != 0)
        {
            lockPrefabPool.SetSpawnCount(mTreasureLevelOpen.Count, ref lockAttriList);
            // Each unlock entry gets level -1 and update level 0, since a template has no current
            // level.
            for (int i = 0; i < mTreasureLevelOpen.Count; i++)
            {
                //等级开放
                lockAttriList[i].SetData(mTreasureLevelOpen[i],-1,0);
            }
            lockTable.repositionNow = true;
        }

        // A template view never shows check, replace, unload or equip, and leaves the refine and
        // reforce buttons as they were.
        FreshCheckBtn(false);
        FreshRepAndUnlBtn(false, false);
        NGUITools.SetActive(equipButton.gameObject, false);
    }

    void FreshRefineOrExp_Template()
    {
        if (mTemplate.mCanRefine)
        {
            NGUITools.SetActive(haveContainer, true);
            NGUITools.SetActive(noHaveRefineLabel.gameObject, false);

            if (mSliderItem == null)
            {
                GameObject go = NGUITools.AddChild(haveContainer, sliderItemObj);
                mSliderItem = go.GetComponent<RefineSliderItem>();
            }

            //是锻造属性，则展示滑动条
            List<EquipShowAttrValue> curShowAttr = onGetRefineShowAttrTemplateHandler(mTemplate);
            // Same slider as the Treasure path but at refine level 0.
            mSliderItem.SetData(LanguageMgr.languageData.treasure_refine, curShowAttr[0].mAttrType, curShowAttr[0].mCurValue, 10, 0);
        }
        else
        {
            List<AttrShowAddValue> curShowAttr = mTemplate.GetTreasureTemplateCurShowAttrInfo();
            if(curShowAttr.Count == 0)
            {
                attributeSprite.spriteName = "shuxing_jingyan";
                attributeLabel.text = LanguageMgr.languageData.rewardInfo_User_Exp;
                // Without an experience amount from a live treasure, the template's base
                // experience is shown.
                attributeValueLabel.text = "+" + mTemplate.mBaseExp.ToString();
            }

            NGUITools.SetActive(haveContainer, false);
            NGUITools.SetActive(noHaveRefineLabel.gameObject, true);
            noHaveRefineLabel.text = mTemplate.mDesc;
        }
    }

}
