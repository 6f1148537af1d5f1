/*
 * Pairs a level with a count, shown together as one tip row.
 */
using UnityEngine;

public class FormationLevelOpenVO {
	public int openLevel;
	public int openCount;
}
