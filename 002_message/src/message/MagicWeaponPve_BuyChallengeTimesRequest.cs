/*
 * Declares a request with no fields, so it encodes to zero bytes unless unknown fields were kept
 * from an earlier read.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_BuyChallengeTimesRequest")]
    public class MagicWeaponPve_BuyChallengeTimesRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
