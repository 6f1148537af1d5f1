/*
 * Holds equip_id and auto as optional varint integers under tags 1 and 2. auto is an int rather
 * than a bool, so it can hold any integer. A value of 0 is not written, and a missing tag reads
 * back as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_StrenthEquipRequest")]
    public class Equip_StrenthEquipRequest : IExtensible
    {
        private int _equip_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        private int _auto = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"auto", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int auto
        {
            get { return _auto; }
            set { _auto = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
