/*
 * Magic weapon card view: adds the magic weapon template and reports the matching chip count. The
 * count is queried from the item module on every read, and is 0 when no chip item is found.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardViewMagicWeapon : CardViewBase
{
	private IItem mItemModule;

	public CardViewMagicWeapon(CardViewTemplate t, List<PveJumpInfo> pveJump, MagicWeaponTemplate magicWeaponTemplate, IItem itemModule):
		base(t, pveJump)
	{
		mMagicWeaponTemplate = magicWeaponTemplate;
		mItemModule = itemModule;
	}

	public MagicWeaponTemplate mMagicWeaponTemplate { get; private set; }
	
	public int mHasChipCount
	{
		get
		{
			MagicWeaponItem item = mItemModule.GetSameMagicWeaponChip(mTemplate.mTemplateId);
			if (item == null)
			{
				return 0;
			}
			return item.mCount;
		}
	}
}
