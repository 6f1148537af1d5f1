/*
 * Protobuf-net contract with one optional int32 at tag 1 that is written only when non-zero, so
 * leaving it unset and setting it to 0 produce the same bytes. Unknown incoming tags are kept in
 * the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_getAstrologyInfoRequest")]
    public class Astrology_getAstrologyInfoRequest : IExtensible
    {
        private int _first_get;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"first_get", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int first_get
        {
            get { return _first_get; }
            set { _first_get = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
