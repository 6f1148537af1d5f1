/*
 * Request with no fields of its own; it encodes to zero bytes and keeps only the unknown fields
 * seen when reading.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_GetRankRequest")]
    public class GuildPve_GetRankRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
