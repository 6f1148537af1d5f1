/*
 * Declares no fields and so serializes to zero bytes; any fields a sender adds go to the extension
 * object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_ScoreRefreshGeneralsRequest")]
    public class LimitRefresh_ScoreRefreshGeneralsRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
