/*
 * Declares a request with no fields; an instance serializes to an empty stream unless
 * extensionObject carries unknown fields read earlier.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetFriendsInfoRequest")]
    public class Friends_GetFriendsInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
