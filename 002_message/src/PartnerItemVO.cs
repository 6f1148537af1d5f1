/*
 * Plain data for one partner slot: position, lock state, unlock level and card.
 */
using UnityEngine;
using ArtSharedDll;

public class PartnerItemVO
{
	public PartnerPos mPos;
	
	public bool mLocked;
	
	public int mUnLockLevel;
	
	public GeneralsCard mCard;
}
