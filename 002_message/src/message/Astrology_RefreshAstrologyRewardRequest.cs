/*
 * Protobuf-net contract with a single optional 64-bit integer at tag 1, varint-encoded and skipped
 * while it is 0. Unknown tags met while reading are stored in the extension object, so they are
 * not lost on a later write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_RefreshAstrologyRewardRequest")]
    public class Astrology_RefreshAstrologyRewardRequest : IExtensible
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
