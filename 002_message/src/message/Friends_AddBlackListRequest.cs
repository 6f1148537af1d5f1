/*
 * Sends one optional 64-bit target_id as a varint under tag 1. A value of 0 is left out and
 * reaches the reader as 0, and a negative id under TwosComplement takes ten bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_AddBlackListRequest")]
    public class Friends_AddBlackListRequest : IExtensible
    {
        private long _target_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
