/*
 * Message pairing an int attr_type with an int attr_value under tags 1 and 2, the same shape as
 * Common_EquipWashAttr.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_PetAttrValue")]
    public class Common_PetAttrValue : IExtensible
    {
        private int _attr_type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"attr_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int attr_type
        {
            get { return _attr_type; }
            set { _attr_type = value; }
        }
        /// <summary>
        /// attr_value is a signed plain varint: a negative value is allowed by the type but costs
        /// ten bytes, and 0 is not written.
        /// </summary>
        private int _attr_value = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"attr_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int attr_value
        {
            get { return _attr_value; }
            set { _attr_value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
