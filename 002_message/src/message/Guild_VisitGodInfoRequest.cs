/*
 * A protobuf-net request whose sole data member is an optional 64-bit user_id at field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_VisitGodInfoRequest")]
    public class Guild_VisitGodInfoRequest : IExtensible
    {
        /// <summary>
        /// Zero by default. Because 0 equals the declared default, an instance left at 0 serializes
        /// to an empty message that reads back with user_id 0.
        /// </summary>
        private long _user_id;
        private IExtension extensionObject;

        public Guild_VisitGodInfoRequest() { }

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
