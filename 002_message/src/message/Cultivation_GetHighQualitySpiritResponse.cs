/*
 * Serializes a protobuf-net message of six optional integers under tags 1 to 6, followed by a
 * repeated list of Cultivation_GetHighQuaResult under tag 7. consume_item and count share their
 * names with Cultivation_GetHighQualitySpiritRequest but sit on tags 2 and 3 here instead of 1 and
 * 2, so the two types do not line up on the wire. An integer equal to 0 is left out of the stream,
 * so a reader cannot tell a sent 0 from an absent field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Cultivation_GetHighQualitySpiritResponse")]
    public class Cultivation_GetHighQualitySpiritResponse : IExtensible
    {
        /// <summary>
        /// Tag 1 has key byte 0x08. Under TwosComplement a negative value still takes ten bytes as
        /// a varint.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _consume_item = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"consume_item", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item
        {
            get { return _consume_item; }
            set { _consume_item = value; }
        }
        private int _count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _left_item_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"left_item_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_item_count
        {
            get { return _left_item_count; }
            set { _left_item_count = value; }
        }
        private int _curr_spirit_level = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"curr_spirit_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int curr_spirit_level
        {
            get { return _curr_spirit_level; }
            set { _curr_spirit_level = value; }
        }
        private int _left_gold = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        /// <summary>
        /// The list has no setter, so deserialization appends into this instance. Each element goes
        /// out as its own length-prefixed record with key byte 0x3A ((7&lt;&lt;3)|2), and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<Cultivation_GetHighQuaResult> _spirit_infos = new List<Cultivation_GetHighQuaResult>();
        [ProtoMember(7, Name=@"spirit_infos", DataFormat = DataFormat.Default)]
        public List<Cultivation_GetHighQuaResult> spirit_infos
        {
            get { return _spirit_infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
