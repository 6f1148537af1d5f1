/*
 * Request message with no fields; its wire form is empty, and any unrecognised fields met while
 * reading are held in extensionObject.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_getGameFlagRequest")]
    public class UserMiscellany_getGameFlagRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
