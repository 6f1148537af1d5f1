/*
 * Requests one user's rank info within a section, keyed by a 32-bit section_id under tag 1 and a
 * 64-bit user_id under tag 2, both plain varints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_GetRankUserInfoRequest")]
    public class MagicWeaponPve_GetRankUserInfoRequest : IExtensible
    {
        private int _section_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private long _user_id = default(long);
        /// <summary>
        /// user_id is a long, so ids beyond the int range fit. Like section_id, it is omitted when
        /// 0 and reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
