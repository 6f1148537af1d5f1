/*
 * Declares a request with no fields, so it serializes to an empty byte stream unless
 * extensionObject carries unknown fields read earlier.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"DailyQuest_GetDailyQuestInfoRequest")]
    public class DailyQuest_GetDailyQuestInfoRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
