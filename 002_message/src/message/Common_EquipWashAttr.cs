/*
 * Message holding one type and value pair of ints under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_EquipWashAttr")]
    public class Common_EquipWashAttr : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Inside the setter, the implicit parameter named value shadows the property of the same
        /// name. In set { _value = value; }, the right side is the incoming argument, not the
        /// property.
        /// </summary>
        private int _value = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
