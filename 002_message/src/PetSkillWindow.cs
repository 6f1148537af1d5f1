/*
 * Fills a two-row skill list from a pooled prefab, for a live pet or for a pet template, then asks
 * the grid to reposition. Row 0 is the manual skill and row 1 the passive skill.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSkillWindow : UIBasePane
{
	public UIPrefabPool itemPool;
	public UIGridPlusComp container;
	public GameObject    mFullScreenColider;

	public delegate void OnCloseThisView();

	public delegate int GetPetMaxAdvancedLevel(Pet pet);

	/// <summary>
	/// Assigned by PetSkillController before SetData; the Pet overload calls it without a null
	/// check.
	/// </summary>
	public GetPetMaxAdvancedLevel getPetMaxAdvancedLevel;

	public void SetData(Pet pet)
	{
		if(pet != null) {
			var itemArr = new List<PetSkillItem>();
			itemPool.SetSpawnCount(2, ref itemArr);
			for(var i = 0; i < 2; i++) {
				var skillItem = itemArr[i];
				if(i == 0) {
                    // The manual row shows its next effect while the pet is below level 20, the
                    // passive row while its advanced level is under the maximum; level labels are
                    // hidden for both.
                    skillItem.SetData(pet,i,(pet.mLevel < 20), false);
                }
				if(i == 1) {
                    skillItem.SetData(pet, i, (pet.mAdvancedLevel < getPetMaxAdvancedLevel(pet)), false);
                }
			}
			container.repositionNow = true;
		}
	}

	//设置伙伴皮肤技能信息(伙伴外形界面)
	public void SetData(PetTemplate petTemplate, List<SkillInfo> skillInfoList)
	{
		if (petTemplate != null)
		{
			var itemArr = new List<PetSkillItem>();
			itemPool.SetSpawnCount(2, ref itemArr);
			for (var i = 0; i < 2; i++)
			{
				var skillItem = itemArr[i];
				// The int argument selects the curPetLevel overload, so the manual skill shows at
				// level 1.
				skillItem.SetData(petTemplate, i, skillInfoList[i], true, 1);
			}
			container.repositionNow = true;
		}
	}

    //设置伙伴皮肤技能信息(伙伴外形界面)
    public void SetData(PetTemplate petTemplate, List<SkillInfo> skillInfoList,int curPetLevel)
    {
        if (petTemplate != null)
        {
            var itemArr = new List<PetSkillItem>();
            itemPool.SetSpawnCount(2, ref itemArr);
            for (var i = 0; i < 2; i++)
            {
                var skillItem = itemArr[i];
                skillItem.SetData(petTemplate, i, skillInfoList[i], true,curPetLevel);
            }
            container.repositionNow = true;
        }
    }

    public void Dispose()
	{
		
	}
}
