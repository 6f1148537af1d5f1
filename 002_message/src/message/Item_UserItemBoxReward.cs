/*
 * Declares no fields, so it encodes as zero bytes; any fields a sender does include land in the
 * extension object and are kept for re-serialization.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Item_UserItemBoxReward")]
    public class Item_UserItemBoxReward : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
