/*
 * Pairs a quest_id with a progress integer as a protobuf-net message, and serves as the element
 * type of the progress list in DailyQuest_GetDailyQuestInfoResponse. Both values are optional
 * varints under tags 1 and 2 and are dropped from the output when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"DailyQuest_ProgessInfo")]
    public class DailyQuest_ProgessInfo : IExtensible
    {
        private int _quest_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"quest_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int quest_id
        {
            get { return _quest_id; }
            set { _quest_id = value; }
        }
        /// <summary>
        /// This is a single int, not the list of the same name on the response.
        /// </summary>
        private int _progress = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"progress", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
