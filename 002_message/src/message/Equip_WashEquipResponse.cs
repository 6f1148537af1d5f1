/*
 * Equip_WashEquipResponse holds a required ret code and an optional equip_id. It also holds a list
 * of Equip_AddAttrValue entries and five optional int counters: silver, gold, wash_num, item_id
 * and act_wash_times. Equip_AddAttrValue, declared below, is also the element type of
 * Equip_OneEquip.add_attrs. Every scalar except ret drops off the wire when it is zero, so readers
 * see a missing counter and a zero counter alike.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_WashEquipResponse")]
    public class Equip_WashEquipResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Only ret is required. The other scalars declared after it are omitted from the output
        /// when they hold 0.
        /// </summary>
        private int _ret;
        private int _equip_id;
        private int _silver;
        private int _gold;
        private int _wash_num;
        private int _item_id;
        private int _act_wash_times;
        private readonly global::System.Collections.Generic.List<Equip_AddAttrValue> _add_attrs = new global::System.Collections.Generic.List<Equip_AddAttrValue>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        /// <summary>
        /// The add_attrs list is tag 3, between equip_id and silver. It is declared last among the
        /// fields, but tag numbers, not declaration order, decide how fields are matched.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"add_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Equip_AddAttrValue> add_attrs
        {
            get { return _add_attrs; }
        }

        /// <summary>
        /// silver and gold are 32-bit signed fields, so larger amounts cannot be carried. A
        /// negative value is written as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"wash_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wash_num
        {
            get { return _wash_num; }
            set { _wash_num = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// This field shares the name act_wash_times with Equip_OneEquip, where it is tag 7, but
        /// here it is tag 8. Copying between the two types must go by property, not by tag number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"act_wash_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int act_wash_times
        {
            get { return _act_wash_times; }
            set { _act_wash_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Unlike in Equip_AttrValue, attr_type here is required, so even a zero type is written, while
    /// attr_add_value is dropped when it is 0. For example, an entry with type 5 and value 0
    /// encodes only tag 1 holding 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_AddAttrValue")]
    public class Equip_AddAttrValue : global::ProtoBuf.IExtensible
    {

        private int _attr_type;
        private int _attr_add_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"attr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr_type
        {
            get { return _attr_type; }
            set { _attr_type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attr_add_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attr_add_value
        {
            get { return _attr_add_value; }
            set { _attr_add_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
