/*
 * Equip_OneEquip is a protobuf-net contract for one equipment record. It holds six int scalars and
 * two repeated lists, one of Equip_AttrValue and one of Equip_AddAttrValue, both of which are
 * declared in neighbouring files here. Serializers match fields by the ProtoMember tags 1 to 8,
 * not by property or declaration order, so renumbering a tag breaks compatibility with existing
 * data. The scalars are optional with a default of zero, so a zero value is left off the wire and
 * an absent field reads back as zero.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_OneEquip")]
    public class Equip_OneEquip : global::ProtoBuf.IExtensible
    {

        private int _equip_id;
        private int _template_id;
        private int _strength_level;
        private int _belong_to;
        private int _act_wash_times;
        private int _consume_silver;
        /// <summary>
        /// Readonly and built empty at construction, so the attrs getter never returns null.
        /// Reading a message adds entries to this same instance, so callers add to the list rather
        /// than replace it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Equip_AttrValue> _attrs = new global::System.Collections.Generic.List<Equip_AttrValue>();
        /// <summary>
        /// Same ownership as _attrs. Equip_AddAttrValue entries accumulate here on read, and the
        /// list stays empty, not null, when no tag 6 data arrives.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Equip_AddAttrValue> _add_attrs = new global::System.Collections.Generic.List<Equip_AddAttrValue>();

        /// <summary>
        /// DefaultValue(0) together with IsRequired = false lets the serializer skip this field
        /// when it is 0. A receiver therefore cannot tell an explicit equip_id of 0 from a missing
        /// one.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"strength_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int strength_level
        {
            get { return _strength_level; }
            set { _strength_level = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"belong_to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int belong_to
        {
            get { return _belong_to; }
            set { _belong_to = value; }
        }

        /// <summary>
        /// Repeated field 5 is not marked packed, so each Equip_AttrValue is written as its own
        /// length-delimited entry under tag 5. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Equip_AttrValue> attrs
        {
            get { return _attrs; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"add_attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Equip_AddAttrValue> add_attrs
        {
            get { return _add_attrs; }
        }

        /// <summary>
        /// Tag 7 follows the two lists. The order of attributes on this property differs from the
        /// others but has no effect on the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"act_wash_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int act_wash_times
        {
            get { return _act_wash_times; }
            set { _act_wash_times = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"consume_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume_silver
        {
            get { return _consume_silver; }
            set { _consume_silver = value; }
        }
        /// <summary>
        /// Holds fields whose tags are not declared in this class, so they survive a read and a
        /// later write. It stays null until GetExtensionObject is called with createIfMissing true,
        /// and that method is reachable only through an IExtensible reference.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
