/*
 * Request without fields; it encodes to an empty message, and any unknown tags read into it are
 * held in the extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_GetInfoRequest")]
    public class GuildPve_GetInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
