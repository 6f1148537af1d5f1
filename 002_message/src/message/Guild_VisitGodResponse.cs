/*
 * A protobuf-net reply with a required result code followed by six optional int fields at tags 2
 * to 7, each a plain varint omitted when zero. Because absent and zero decode the same, a reader
 * cannot tell a field left unset from one set to 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_VisitGodResponse")]
    public class Guild_VisitGodResponse : IExtensible
    {
        private int _ret;
        private int _left_construct_value;
        private int _left_gold;
        private int _energy;
        private int _last_gain_energy;
        private int _left_silver;
        private int _left_prestige;
        private IExtension extensionObject;

        public Guild_VisitGodResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// ret is the one IsRequired field, so even a reply carrying nothing else encodes as 0x08
        /// followed by the varint of ret.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Tags 2 through 7 follow declaration order here. The wire format depends only on the
        /// numbers, so reordering these properties changes nothing, while renumbering breaks
        /// decoding on the other side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left_construct_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_construct_value
        {
            get { return _left_construct_value; }
            set { _left_construct_value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }

        /// <summary>
        /// energy and last_gain_energy are independent fields, and the type applies no rule
        /// relating them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energy
        {
            get { return _energy; }
            set { _energy = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"last_gain_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_gain_energy
        {
            get { return _last_gain_energy; }
            set { _last_gain_energy = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_silver
        {
            get { return _left_silver; }
            set { _left_silver = value; }
        }

        /// <summary>
        /// left_prestige at tag 7 has key byte 56; a value of 200 adds two bytes, 0xC8 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"left_prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_prestige
        {
            get { return _left_prestige; }
            set { _left_prestige = value; }
        }
    }
}
