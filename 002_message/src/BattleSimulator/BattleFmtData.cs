/*
 * Stores battle formations as one flat list of slots, nine per formation, and reads them back by
 * formation number and slot index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace BattleSimulator
{
	[System.Serializable]
	public class SlotData
	{
		public int genId;
		public int power;
		public int hp;
		public int atk;
		public int defPhy;
		public int defMag;
		public int petId;
		public int assistGenId;
		
		public int[] mwId = new int[3];
		public int[] mwSklLv = new int[] { 1, 1, 1};
		public int petSklLv = 1;
	}
	
	public class BattleFmtData : ScriptableObject
	{
		public List<SlotData> slots;
		
		public int FmtCount {
			// Integer division drops a trailing partial formation, so 20 slots give 2 formations.
			get { return slots.Count / 9; }
		}
		
		public SlotData[] GetFmt(int fmtNum)
		{
			SlotData[] fmt = new SlotData[9];
			// Formation 2 starts at slot 18; a short list throws here.
			int start = fmtNum * 9;
			for (int i = 0; i < 9; i++) {
				fmt[i] = slots[i + start];
			}
			return fmt;
		}
		
		public SlotData GetSlot(int fmtNum, int index)
		{
			return slots[index + fmtNum * 9];
		}
	}
}
