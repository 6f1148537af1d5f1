/*
 * A protobuf-net request with two optional int fields, comm_id (field 1) and type (field 2), both
 * encoded as plain varints.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_ExchangeRequest")]
    public class Guild_ExchangeRequest : IExtensible
    {
        private int _comm_id;
        private int _type;
        private IExtension extensionObject;

        public Guild_ExchangeRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// TwosComplement means a plain varint: 300 takes two bytes (0xAC 0x02), while any negative
        /// value sign-extends to ten bytes. Zero is the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"comm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }

        /// <summary>
        /// type has key byte 16 (field 2, wire type 0); with both fields at 0 the message body is
        /// empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
