/*
 * Request with no fields; its serialized form is zero bytes, and only unknown fields read into it
 * are kept and written back.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_BuyChallengeRequest")]
    public class GuildPve_BuyChallengeRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
