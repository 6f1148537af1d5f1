/*
 * Equipment card view: adds the equip template and reports the matching chip count. The count is
 * queried from the item module on every read, and is 0 when no chip item is found.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardViewEquip : CardViewBase
{
	private IItem mItemModule;

	public CardViewEquip(CardViewTemplate t, List<PveJumpInfo> pveJump, EquipTemplate equipTemplate, IItem itemModule):
		base(t, pveJump)
	{
		mEquipTemplate = equipTemplate;
		mItemModule = itemModule;
	}

	public EquipTemplate mEquipTemplate { get; private set; }
	
	public int mHasChipCount
	{
		get
		{
			EquipItem item = mItemModule.GetSameEquipChip(mTemplate.mTemplateId);
			if (item == null)
			{
				return 0;
			}
			return item.mCount;
		}
	}
}
