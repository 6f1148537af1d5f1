/*
 * Carries one int, des_level, as protobuf-net tag 1; a zero value is not written, so the message
 * then encodes to nothing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_StartMultiLevelRequest")]
    public class Tower_StartMultiLevelRequest : IExtensible
    {
        private int _des_level = default(int);
        /// <summary>
        /// An unset des_level and an explicit 0 produce identical bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"des_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int des_level
        {
            get { return _des_level; }
            set { _des_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
