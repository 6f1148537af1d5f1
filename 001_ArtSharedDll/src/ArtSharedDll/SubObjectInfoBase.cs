/*
 * Serializable base for sub-object entries on a skill timeline. It registers as a
 * SubObject-category TimeLineEvent and keeps its type in a hidden serialized field, exposed
 * read-only as SOType. The virtual hooks do nothing by default, and the target count type defaults
 * to a single target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
	[System.Serializable]
    public class SubObjectInfoBase : TimeLineEvent
    {
        [SerializeField, HideInInspector]
        protected SubObjectType mSOType;
        /// <summary>
        /// Not serialized, so it is not saved with the asset and has to be assigned at runtime.
        /// </summary>
        [NonSerialized]
        public VisualSkillInfo parentSkill;

        [MinMaxRange(0, 9, "排序ID")]
        public int sortId;
        public SubObjectType SOType { get { return mSOType; } }

        public SubObjectInfoBase(SubObjectType t) : base(TimeLineEventCatagory.SubObject)
        {
            mSOType = t;
        }
        #region exporting
        /// <summary>
        /// The default adds nothing to either set; overrides collect resource names into instRes
        /// and can consult shareRes.
        /// </summary>
        public virtual void ExportEffectResources(ref HashSet<string> instRes,
            HashSet<string> shareRes)
        { }
        #endregion
        #region compatible with old version
        public virtual void Deserialize()
        { }
        #endregion
        public virtual SubObjTargetCountType TargetCountType()
        {
            return SubObjTargetCountType.SingleTarget;
        }
    }
}
