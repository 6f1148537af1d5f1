/*
 * Carries one integer, reward_id, as protobuf field 1 of a request message; a value of 0 equals
 * the declared default and is left off the wire, so the reader sees 0 either way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_GetOnlineRewardRequest")]
    public class UserMiscellany_GetOnlineRewardRequest : IExtensible
    {
        private int _reward_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
