/*
 * Protobuf-net contract carrying one optional 64-bit integer at tag 1. It is varint-encoded and
 * omitted while it equals default(long), which is 0, and any unrecognized fields read alongside it
 * are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_CallRequest")]
    public class Astrology_CallRequest : IExtensible
    {
        private long _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
