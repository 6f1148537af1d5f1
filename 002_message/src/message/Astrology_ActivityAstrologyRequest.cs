/*
 * Protobuf-net contract with a single optional int32 at tag 1, varint-encoded and omitted when 0.
 * Unknown incoming fields are kept in the extension object, so they are written back on
 * reserialization.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_ActivityAstrologyRequest")]
    public class Astrology_ActivityAstrologyRequest : IExtensible
    {
        private int _astrology_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"astrology_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int astrology_id
        {
            get { return _astrology_id; }
            set { _astrology_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
