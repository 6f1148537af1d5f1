/*
 * A protobuf-net request with a single optional 64-bit field, user_id, at tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetRankRequest")]
    public class Guild_GetRankRequest : IExtensible
    {
        private long _user_id;
        /// <summary>
        /// Stores fields from incoming data that this type does not define, so they survive a
        /// read-and-write round trip. It stays null until it is requested with createIfMissing true
        /// or unknown data is read.
        /// </summary>
        private IExtension extensionObject;

        public Guild_GetRankRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
    }
}
