/*
 * Defines a protobuf-net message that carries one 64-bit mail_id as field 1. An id of 0 is not
 * written, and fields it does not declare are kept in the extension object so they are written
 * back out again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Mail_getMailsRequest")]
    public class Mail_getMailsRequest : IExtensible
    {
        private long _mail_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long mail_id
        {
            get { return _mail_id; }
            set { _mail_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
