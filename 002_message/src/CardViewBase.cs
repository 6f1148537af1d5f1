/*
 * Base card view that pairs a card template with its PVE jump list. Ownership starts false and can
 * be set later.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardViewBase
{
	public CardViewBase(CardViewTemplate t, List<PveJumpInfo> pveJump)
	{
		mTemplate = t;
		mHasOwned = false;
		mPveJumpInfo = pveJump;
	}

	public CardViewTemplate mTemplate { get; private set; }

	public bool mHasOwned { get; set; }
	public List<PveJumpInfo> mPveJumpInfo { get; private set; }
}
