/*
 * Protocol Buffers request for an accumulated-charge activity's information, carrying only the
 * activity id in field 1. An id of zero equals the default, so protobuf-net leaves it off the
 * wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"AccuCharge_GetInfoRequest")]
    public class AccuCharge_GetInfoRequest : IExtensible
    {
        private long _activity_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
