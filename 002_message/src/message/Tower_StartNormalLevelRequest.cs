/*
 * Carries one int, current_level, as protobuf-net tag 1. It is written as a varint and dropped
 * when zero, so a request for zero encodes to nothing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_StartNormalLevelRequest")]
    public class Tower_StartNormalLevelRequest : IExtensible
    {
        private int _current_level = default(int);
        /// <summary>
        /// A receiver that gets no tag 1 keeps the zero initializer, the same result as an explicit
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"current_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
