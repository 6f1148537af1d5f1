/*
 * Wraps a single optional integer, count, under tag 1 for protobuf-net. A count of 0 is omitted,
 * so a default instance serializes to zero bytes, while a count of 5 becomes 0x08 0x05.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Cultivation_GetSpiritRequest")]
    public class Cultivation_GetSpiritRequest : IExtensible
    {
        private int _count = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
