/*
 * Request with no fields of its own, so it serializes to zero bytes. The extension object keeps
 * only the unknown fields seen when reading, so they are written back.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetRecommendFriendsRequest")]
    public class Friends_GetRecommendFriendsRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
