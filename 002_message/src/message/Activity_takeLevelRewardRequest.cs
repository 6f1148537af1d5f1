/*
 * Defines a protobuf-net message with one optional varint int, level, at tag 1. Setting level to 0
 * writes nothing, so the serialized request is empty and decodes back to level 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_takeLevelRewardRequest")]
    public class Activity_takeLevelRewardRequest : IExtensible
    {
        private int _level = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
