/*
 * Message with no declared fields. Any tags it receives go to the extension object, and encoding
 * writes back whatever that object holds.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_Match_Info_OneStep")]
    public class Common_Match_Info_OneStep : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
