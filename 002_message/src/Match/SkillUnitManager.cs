/*
 * Keeps the live skill units of a match in a linked list. AddSkillUnit creates units from a skill
 * cast, Update advances each unit once per call and disposes those that report they are done, and
 * RemoveUnlauncedUnit, ReplaceAffectedPlayer and SetPauseState adjust units in place. Every
 * removal path calls Dispose before unlinking a unit. Clear may be called while Update is running,
 * and the mUpdating and mClear flags put off that clear until Update's loop has stopped.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Collections.Generic;
using Spark;
using ArtSharedDll;
using message;

namespace Match
{
	public class SkillUnitManager
	{
		public SkillUnitManager(MatchLogicManager parent)
		{
			mParent = parent;
		}
		
		/// <summary>
		/// Drops the given attacker's units that have not launched yet and leaves launched ones to
		/// finish. The cursor moves on before the removal, because a removed node no longer leads
		/// to its successor.
		/// </summary>
		public void RemoveUnlauncedUnit(SkillPlayer attacker)
		{
			LinkedListNode<SkillUnit> cur = mSkillUnits.First;
			while (cur != null)
			{
				LinkedListNode<SkillUnit> nodeToRemove = cur;
				SkillUnit unit = cur.Value;
				
				cur = cur.Next;
				
				if (unit.IsLaunched()) continue;
				if(unit.mAttackPlayer != attacker) continue;
				
				unit.Dispose();
				mSkillUnits.Remove(nodeToRemove);
			}
		}
		
		public void AddSkillUnit(SkillPlayer att_pl, MatchSkill sk, List<SkillPlayer> affected, SkillComputeAttr sa, ArtSharedDll.RuntimeSubObjInfo soInfo, MWAnimType mwAnimType)
		{
			if (affected.Count > 0)
			{
				switch (soInfo.subObjInfo.TargetCountType ())
				{
				case SubObjTargetCountType.SingleTarget:
					// A single-target object hits only the first affected player; the rest of the
					// list is ignored.
					mSkillUnits.AddLast (new SkillUnit (att_pl, sk, new List<SkillPlayer> { affected [0] }, sa, mParent, this, soInfo, mwAnimType));
					break;
				case SubObjTargetCountType.MultipleTargetBy1SubObj:
					mSkillUnits.AddLast (new SkillUnit (att_pl, sk, affected, sa, mParent, this, soInfo, mwAnimType));
					break;
				case SubObjTargetCountType.MultipleTargetByMultipleSubObj:
					// One unit per target: three affected players make three units that share the
					// same skill, attributes and sub-object info.
					for (int i = 0; i < affected.Count; i++)
					{
						mSkillUnits.AddLast (new SkillUnit (att_pl, sk, new List<SkillPlayer> { affected [i] }, sa, mParent, this, soInfo, mwAnimType));
					}
					break;
				default:
					LogWrapper.LogError ("unknown subObj target count type " + soInfo.subObjInfo.TargetCountType());
					break;
				}
			}
			else if (soInfo.subObjInfo.TargetCountType () == SubObjTargetCountType.MultipleTargetBy1SubObj
				&& soInfo.subObjInfo.SOType == SubObjectType.Missile
				&& TypeCaster.TypeCastWithCheck<MissileSubObjectInfo>(soInfo.subObjInfo).subType == MissileSubObjectInfo.MissileSubType.AOE)
			{
				// An AOE missile strikes an area rather than a target, so an empty affected list is
				// allowed here.
				mSkillUnits.AddLast(new SkillUnit(att_pl, sk, affected, sa, mParent, this, soInfo, mwAnimType));
			}
			else
			{
				LogWrapper.LogWarning ("no target found, skill unit won't be created");
			}
		}
		
		public void ReplaceAffectedPlayer(SkillPlayer oldOne, SkillPlayer newOne)
		{
			for (LinkedListNode<SkillUnit> cur = mSkillUnits.First; cur != null; cur = cur.Next)
			{
				// Each unit swaps oldOne for newOne in its own targets; units that do not hold
				// oldOne are left to handle that themselves.
				cur.Value.ReplaceAffectedPlayer(oldOne, newOne);
			}
		}
		
		public void Update()
		{
			// This stays set for the whole pass, so a Clear made during a unit's update only
			// raises mClear instead of emptying the list under the loop.
			mUpdating = true;
			
			LinkedListNode<SkillUnit> cur = mSkillUnits.First;
			
			while (cur != null)
			{
				LinkedListNode<SkillUnit> nodeToRemove = cur;
				SkillUnit unit = cur.Value;
				
				cur = cur.Next;
				
				// A true result means the unit is finished. It is disposed and unlinked at once,
				// before the clear check below.
				bool removed = unit.Update();
				if (removed)
				{
					unit.Dispose();
					mSkillUnits.Remove(nodeToRemove);
				}
				
				// After a clear request, no further unit is updated in this pass.
				if (mClear) break;
			}
			
			if (mClear)
			{
				// The deferred clear runs here, once the loop no longer holds nodes. It disposes
				// every remaining unit before emptying the list.
				for (LinkedListNode<SkillUnit> c = mSkillUnits.First; c != null; c = c.Next)
				{
					c.Value.Dispose();
				}
				
				mSkillUnits.Clear();
				
				mClear = false;
			}
			
			mUpdating = false;
		}
		
		public void Clear()
		{
			// Called during Update, this only flags the request; Update carries it out after its
			// loop.
			if (mUpdating)
			{
				mClear = true;
				return;
			}
			
			for (LinkedListNode<SkillUnit> c = mSkillUnits.First; c != null; c = c.Next)
			{
				c.Value.Dispose();
			}

			mSkillUnits.Clear();
		}

		public void SetPauseState(bool pause)
		{
			LinkedList<SkillUnit>.Enumerator enumerator = mSkillUnits.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SkillUnit s = enumerator.Current;
				// Pausing affects only normal and pet-passive skills, so units of other skill
				// types keep running. Resuming calls every unit, including units that were never
				// paused.
				if (pause)
				{
					switch(s.mSkill.mType)
					{
					case SkillType.ST_Normal:
					case SkillType.ST_PetPassive:
						s.SetPauseState(pause);
						break;
					default:
						break;
					}
				}
				else
				{
					s.SetPauseState(pause);
				}
			}
		}
		
		MatchLogicManager 		mParent;
		LinkedList<SkillUnit>	mSkillUnits = new LinkedList<SkillUnit>();
				
		bool	mUpdating;
		bool	mClear;
	}
}
