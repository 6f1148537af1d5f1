/*
 * Declares a request with no fields; it serializes to no bytes unless extensionObject holds fields
 * read earlier.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetBlackListRequest")]
    public class Friends_GetBlackListRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
