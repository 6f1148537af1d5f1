/*
 * Sends four optional integers, equip_id, type, item_id and wash_num, under tags 1 to 4. Each is
 * written only when it is non-zero, so an instance with only equip_id 3 and wash_num 2 set becomes
 * 0x08 0x03 0x20 0x02. type is an int field rather than an enum, so nothing in this class limits
 * it to particular values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_WashEquipRequest")]
    public class Equip_WashEquipRequest : IExtensible
    {
        private int _equip_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        /// <summary>
        /// Under TwosComplement a negative type still encodes as a ten-byte varint.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _item_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _wash_num = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"wash_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int wash_num
        {
            get { return _wash_num; }
            set { _wash_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
