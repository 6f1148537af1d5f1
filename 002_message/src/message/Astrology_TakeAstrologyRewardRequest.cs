/*
 * Protobuf-net contract with a single optional int32 at tag 1, written as a varint only when it is
 * non-zero. A request built with 0 and one with nothing set therefore encode identically, and
 * unknown fields are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_TakeAstrologyRewardRequest")]
    public class Astrology_TakeAstrologyRewardRequest : IExtensible
    {
        private int _astrology_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"astrology_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int astrology_count
        {
            get { return _astrology_count; }
            set { _astrology_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
