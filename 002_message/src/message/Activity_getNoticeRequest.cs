/*
 * Declares an empty protobuf-net message; without extension data, serializing it yields zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_getNoticeRequest")]
    public class Activity_getNoticeRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
