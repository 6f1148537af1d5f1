/*
 * A protobuf-net reply with a required result code, four optional int fields and a repeated list
 * of Common_RewardInfo messages at field 4. Every scalar defaults to zero, so only nonzero values
 * and ret reach the wire.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_ExchangeResponse")]
    public class Guild_ExchangeResponse : IExtensible
    {
        private int _ret;
        private int _comm_id;
        private int _left_construct_value;
        /// <summary>
        /// Readonly and created at construction, so the list is never null. protobuf-net fills it
        /// through the getter, since the property has no setter.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        private int _left_count;
        private int _type;
        private IExtension extensionObject;

        public Guild_ExchangeResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// ret is the only member marked IsRequired, so it is written even when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"comm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_construct_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_construct_value
        {
            get { return _left_construct_value; }
            set { _left_construct_value = value; }
        }

        /// <summary>
        /// Each reward is written as its own length-delimited entry under key byte 34 (field 4,
        /// wire type 2). Deserializing into an instance that already holds rewards appends to them,
        /// following protobuf's merge rule for repeated fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_count
        {
            get { return _left_count; }
            set { _left_count = value; }
        }

        /// <summary>
        /// Field 6 has key byte 48. Tags need not match declaration order, but changing a tag
        /// number breaks decoding by any peer still using the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
