/*
 * Wraps a single optional integer, up_level, under tag 1, and serves as the element type of
 * level_info in Equip_StrenthEquipResponse. An up_level of 0 serializes to an empty message, which
 * still counts as one list entry.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_UpLevelInfo")]
    public class Equip_UpLevelInfo : IExtensible
    {
        private int _up_level = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"up_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int up_level
        {
            get { return _up_level; }
            set { _up_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
