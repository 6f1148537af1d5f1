/*
 * Declares a protobuf-net message with no fields. A fresh instance serializes to an empty payload,
 * and only extension data can add bytes.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_GetInfoRequest")]
    public class ActivityDungeon_GetInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
