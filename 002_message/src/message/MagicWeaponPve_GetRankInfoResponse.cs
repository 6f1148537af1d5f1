/*
 * Returns rank info for a section under tags 1 to 3: a ret code, the section id and a list of
 * MagicWeaponPve_RankInfo rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_GetRankInfoResponse")]
    public class MagicWeaponPve_GetRankInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        /// <summary>
        /// Each row is written as its own repeated entry under tag 3. The order of rows in the list
        /// is the order on the wire and the order the receiver reads back. The list is empty, not
        /// null, when no rows are sent.
        /// </summary>
        private readonly List<MagicWeaponPve_RankInfo> _ranks = new List<MagicWeaponPve_RankInfo>();
        [ProtoMember(3, Name=@"ranks", DataFormat = DataFormat.Default)]
        public List<MagicWeaponPve_RankInfo> ranks
        {
            get { return _ranks; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
