/*
 * Request message declaring no fields; it serializes to an empty body, with unknown input fields
 * kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Vip_getVipBoxInfoRequest")]
    public class Vip_getVipBoxInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
