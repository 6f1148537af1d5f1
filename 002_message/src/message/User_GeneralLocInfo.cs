using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_GeneralLocInfo")]
    public class User_GeneralLocInfo : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
