/*
 * Requests rank info for one section, given by section_id under tag 1 as a varint. With section_id
 * 0 nothing is written, and the receiver reads 0 as well.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_GetRankInfoRequest")]
    public class MagicWeaponPve_GetRankInfoRequest : IExtensible
    {
        private int _section_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
