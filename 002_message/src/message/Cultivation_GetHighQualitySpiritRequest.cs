/*
 * Carries two optional integers, consume_item and count, as a protobuf-net message. Each is
 * written as a plain varint under tags 1 and 2 and is skipped when it is 0, so an all-zero request
 * serializes to no bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Cultivation_GetHighQualitySpiritRequest")]
    public class Cultivation_GetHighQualitySpiritRequest : IExtensible
    {
        private int _consume_item = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"consume_item", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item
        {
            get { return _consume_item; }
            set { _consume_item = value; }
        }
        private int _count = default(int);
        /// <summary>
        /// With count set to 3 the field goes out as the bytes 0x10 0x03: first the key
        /// (2&lt;&lt;3)|0, then the value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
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
