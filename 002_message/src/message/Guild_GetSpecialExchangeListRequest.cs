/*
 * A protobuf-net request whose only data member is an optional 64-bit user_id, sent as field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetSpecialExchangeListRequest")]
    public class Guild_GetSpecialExchangeListRequest : IExtensible
    {
        private long _user_id;
        private IExtension extensionObject;

        public Guild_GetSpecialExchangeListRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// TwosComplement gives a plain varint, so an id of 1000 takes two bytes (0xE8 0x07); 0 is
        /// the default and is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
    }
}
