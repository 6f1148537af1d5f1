/*
 * Request with no fields, so it encodes to an empty byte sequence unless extension data was added.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Couple_TakeRewardRequest")]
    public class Couple_TakeRewardRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
