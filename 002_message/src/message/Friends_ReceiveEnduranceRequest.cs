/*
 * Request naming a friend by a long friend_id at protobuf field 1. The default 0 is not written,
 * so a receiver cannot tell an explicit 0 from an unset id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_ReceiveEnduranceRequest")]
    public class Friends_ReceiveEnduranceRequest : IExtensible
    {
        private long _friend_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long friend_id
        {
            get { return _friend_id; }
            set { _friend_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
