/*
 * Declares an empty protobuf-net message; without extension data, serializing it yields zero
 * bytes.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_getEnergyRequest")]
    public class Activity_getEnergyRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
