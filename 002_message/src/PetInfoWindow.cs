/*
 * Fills the pet info panel from either an owned pet or a template. It uses one model item, created
 * from the prefab on first use and reused after that, plus two pooled skill items. Given null,
 * either SetData only ensures the model item exists.
 */
using UnityEngine;
using ArtSharedDll;
using System.Collections.Generic;


public class PetInfoWindow : UIBasePane
{
    public UIButton mForceCloseBtn;
    public GameObject mModelItemContainer;
    public GameObject modelItem_Prefab;
    PetModelInfoItem modelItem;
    public UIPrefabPool itemPool;
    public UIGridPlusComp container;
    public void SetData(Pet pet)
	{
        if (null == modelItem)
        {
            GameObject go = NGUITools.AddChild(mModelItemContainer, modelItem_Prefab);
            modelItem = go.GetComponent<PetModelInfoItem>();
        }
        if (pet != null)
        {
            modelItem.SetData(pet, true);
            List<PetSkillItem> items = new List<PetSkillItem>();
            // Two items are spawned from the pool: index 0 for the manual skill and index 1 for
            // the passive one.
            itemPool.SetSpawnCount<PetSkillItem>(2, ref items);
            for (int i = 0;i<2 ; i++)
            {
                items[i].SetData(pet, i, false, true);
            }
            container.repositionNow = true;
        }
    }

    public void SetData(PetTemplate petTemplate, AvatarAppearanceData avatarData ,SkillInfo skillInfo,SkillInfo pSkillInfo)
    {
        if (null == modelItem)
        {
            GameObject go = NGUITools.AddChild(mModelItemContainer, modelItem_Prefab);
            modelItem = go.GetComponent<PetModelInfoItem>();
        }
        if (petTemplate != null)
        {
            modelItem.SetData(petTemplate, avatarData,skillInfo,pSkillInfo,true);
            List<PetSkillItem> items = new List<PetSkillItem>();
            itemPool.SetSpawnCount<PetSkillItem>(2, ref items);
            for (int i = 0;i<2 ; i++)
            {
                // Index 0 gets the manual SkillInfo and index 1 the passive one. The effect text
                // width is set only in this template mode.
                items[i].SetData(petTemplate, i,i==0 ? skillInfo : pSkillInfo, false,1, true);
                items[i].mEffectText.maxWidth = 258;
            }
            container.repositionNow = true;
        }
        
    }

	public void Dispose()
	{
	}
}
