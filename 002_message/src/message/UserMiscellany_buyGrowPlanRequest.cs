/*
 * Fieldless request message: it serializes to an empty body, and unknown fields read from input
 * are kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_buyGrowPlanRequest")]
    public class UserMiscellany_buyGrowPlanRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
