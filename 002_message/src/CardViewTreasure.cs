using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Treasure card view: base card data plus the treasure template. Unlike the other card views it
/// has no chip count.
/// </summary>
public class CardViewTreasure : CardViewBase
{
	public CardViewTreasure(CardViewTemplate t, List<PveJumpInfo> pveJump, TreasureTemplate treasureTemplate):
		base(t, pveJump)
	{
		mTreasureTemplate = treasureTemplate;
	}

	public TreasureTemplate mTreasureTemplate { get; private set; }
}
