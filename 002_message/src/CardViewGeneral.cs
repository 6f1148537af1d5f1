/*
 * General card view: adds the generals template and reports the matching chip count. The count is
 * queried from the item module on every read, and is 0 when no chip item is found.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardViewGeneral : CardViewBase
{
	private IItem mItemModule;

	public CardViewGeneral(CardViewTemplate t, List<PveJumpInfo> pveJump, GeneralsTemplate generalTemplate, IItem itemModule):
		base(t, pveJump)
	{
		mGeneralTemplate = generalTemplate;
		mItemModule = itemModule;
	}

	public GeneralsTemplate mGeneralTemplate { get; private set; }
	
	public int mHasChipCount
	{
		get
		{
			GeneralsItem item = mItemModule.GetSameGeneralsChip(mTemplate.mTemplateId);
			if (item == null)
			{
				return 0;
			}
			return item.mCount;
		}
	}
}
