/*
 * Defines an empty request contract. With no extension data it encodes as zero bytes, so the
 * message body alone identifies nothing.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_listRewardsRequest")]
    public class RewardCenter_listRewardsRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
