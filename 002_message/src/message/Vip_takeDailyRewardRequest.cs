/*
 * Request message with one integer, vip_level, as protobuf field 1 in varint form; a vip_level of
 * 0 equals the default and is not written, so it decodes the same as an unset field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Vip_takeDailyRewardRequest")]
    public class Vip_takeDailyRewardRequest : IExtensible
    {
        private int _vip_level = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
