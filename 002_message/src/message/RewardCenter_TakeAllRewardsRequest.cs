/*
 * Defines an empty request contract carrying no fields. It serializes to zero bytes unless unknown
 * fields were kept in its extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_TakeAllRewardsRequest")]
    public class RewardCenter_TakeAllRewardsRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
