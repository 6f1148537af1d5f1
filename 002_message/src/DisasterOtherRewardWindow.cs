/*
 * Fills a reward popup for a general card. It shows the name in a quality color, the star count
 * and the 3D model. It then shows either five attribute rows (quality, HP, attack, physical and
 * magic defense) or one row per bond name. Rows come from prefab pools sized to the needed count,
 * and the grid is then flagged to reposition. A click on this object calls the close handler that
 * SetData stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DisasterOtherRewardWindow : UIBasePane {
    public delegate void OnCloseThisView();
    public GameObject mStarUpdatePanel;
    public GameObject mNewFetterPanel;
    public CardModelContainer modelLoader;
    public GameObject mStarContainer;
    public GeneralStarItem starItem;
    public UILabel mNameLabel;

    public UIPrefabPool cardAttrItemPool;
    public UIGridPlusComp gridContainer;

    public UIPrefabPool fetterItemPool;
    public UIGridPlusComp fetterContainer;

    OnCloseThisView OnCloseThisViewHandler;
    /// <summary>
    /// isNewCard shows the star panel and attribute list, otherwise the bond list. mFatterList
    /// defaults to null, but the bond branch reads its Count, so callers must pass a list there.
    /// </summary>
    public void SetData(bool isNewCard, GeneralsCard mGeneralsCard, OnCloseThisView onCloseThisViewHandler, List<GeneralsFetter> mFatterList=null)
    {
       
        NGUITools.SetActive(mStarUpdatePanel, isNewCard);
        NGUITools.SetActive(mNewFetterPanel, !isNewCard);
        OnCloseThisViewHandler = onCloseThisViewHandler;
        mNameLabel.text = mGeneralsCard.mName;
        mNameLabel.color = CardUtil.GetGeneralCardTextColor(mGeneralsCard.mQua);
        starItem.Star = mGeneralsCard.mStar;
        NGUITools.SetActive(mStarContainer, isNewCard);
        modelLoader.SetData(mGeneralsCard.mAppearanceData);
        // The ArrayList holds boxed KeyValuePair values, which the loop below unboxes with a cast.
        ArrayList attrList = new ArrayList();
        // A new card always takes the attribute branch, matching the visible star panel.
        if (isNewCard)
        {
            attrList.Add(new KeyValuePair<string, string>(LanguageMgr.languageData.com_generalQuality, mGeneralsCard.mQua.ToString()));
            attrList.Add(new KeyValuePair<string, string>(LanguageMgr.languageData.com_hpLabel, mGeneralsCard.GetHpValue().ToString()));
            attrList.Add(new KeyValuePair<string, string>(ModuleUtility.GetGeneralEffectNameShowStr(GeneralsEffectType.GET_AddAttack), mGeneralsCard.GetAttackValue().ToString()));
            attrList.Add(new KeyValuePair<string, string>(ModuleUtility.GetGeneralEffectNameShowStr(GeneralsEffectType.GET_AddPhyDef), mGeneralsCard.GetPhyDefValue().ToString()));
            attrList.Add(new KeyValuePair<string, string>(ModuleUtility.GetGeneralEffectNameShowStr(GeneralsEffectType.GET_AddMagicDef), mGeneralsCard.GetMagicDefValue().ToString()));
            List<CardAttributeItem> attrItems = new List<CardAttributeItem>();
            // Asks the pool for as many rows as there are pairs, with the rows returned through
            // attrItems.
            cardAttrItemPool.SetSpawnCount<CardAttributeItem>(attrList.Count,ref attrItems);
            // Loops over the spawned rows and reads the pair at the same index for each one.
            for (int i = 0; i < attrItems.Count; i++)
            {
                if (attrList[i] != null)
                {
                    KeyValuePair<string, string> kv = (KeyValuePair<string, string>)attrList[i];
                    attrItems[i].SetData(kv.Key, kv.Value);
                }
                else {
                    break;
                }
            }
            // Tells the grid to lay out the rows again after their count changed.
            gridContainer.repositionNow = true;
        }
        else {
            List<SingleLabelItem> fetterAttrs = new List<SingleLabelItem>();
            // An empty bond list spawns zero rows.
            fetterItemPool.SetSpawnCount<SingleLabelItem>(mFatterList.Count, ref fetterAttrs);
            for (int i = 0; i < mFatterList.Count; i++)
            {
                GeneralsFetter gf = mFatterList[i];
                fetterAttrs[i].SetData(gf.mFetterTemplate.mName,false);
            }
            fetterContainer.repositionNow = true;
        }
    }
    /// <summary>
    /// NGUI sends OnClick to this object when its collider is clicked, and that closes the popup
    /// through the stored handler.
    /// </summary>
    void OnClick()
    {
        if (OnCloseThisViewHandler != null)
        {
            OnCloseThisViewHandler();
        }
    }

}
