/*
 * Settable pair of a PVE section id and an NPC id.
 */
using UnityEngine;

public class PveJumpInfo
{
	public PveJumpInfo()
	{
	}
	
	public int mSectionId { get; set; }
	public int mNpcId { get; set; }
}
