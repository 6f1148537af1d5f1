/*
 * Request message carrying register_num as protobuf field 1, encoded as a varint; a value of 0
 * equals the default and is not written, so an unset and a zero register_num look the same to the
 * receiver.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_signRequest")]
    public class UserMiscellany_signRequest : IExtensible
    {
        private int _register_num = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"register_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int register_num
        {
            get { return _register_num; }
            set { _register_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
