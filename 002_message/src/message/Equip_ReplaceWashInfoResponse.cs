/*
 * Two contracts are declared here. Equip_ReplaceWashInfoResponse pairs a required ret code and an
 * optional equip_id with a list of Equip_AttrValue entries. Equip_AttrValue itself is a type/value
 * pair of ints. It is also the element type of Equip_OneEquip.attrs, so changing its tags alters
 * both messages.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_ReplaceWashInfoResponse")]
    public class Equip_ReplaceWashInfoResponse : global::ProtoBuf.IExtensible
    {

        private int _ret;
        private int _equip_id;
        private readonly global::System.Collections.Generic.List<Equip_AttrValue> _attrs = new global::System.Collections.Generic.List<Equip_AttrValue>();

        /// <summary>
        /// ret is always written, including when it is 0, so a reader can rely on tag 1 being
        /// present.
        /// </summary>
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
        /// The property has a getter only. The list is created with the object and filled in place
        /// when the message is read, so it is empty, not null, when no tag 3 entries arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Equip_AttrValue> attrs
        {
            get { return _attrs; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both fields are optional with a default of 0. An entry whose attr_type and attr_value are
    /// both 0 therefore encodes as an empty message, yet it still counts as one list element.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_AttrValue")]
    public class Equip_AttrValue : global::ProtoBuf.IExtensible
    {

        private int _attr_type;
        private int _attr_value;

        /// <summary>
        /// TwosComplement encodes ints as plain varints, so a negative attr_type or attr_value
        /// costs ten bytes on the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr_type
        {
            get { return _attr_type; }
            set { _attr_type = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attr_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attr_value
        {
            get { return _attr_value; }
            set { _attr_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
