/*
 * Protobuf-net contract made of three optional int32 fields at tags 1 to 3, used as list elements
 * by Astrology_DayRefreshInfo and Astrology_RefreshAstrologyRewardResponse. Each field is a varint
 * skipped while it equals 0. An entry whose three values are all 0 therefore encodes as an empty
 * nested message, which still counts as one list element when read.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_RewardInfo")]
    public class Astrology_RewardInfo : IExtensible
    {
        private int _count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private int _reward_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private int _status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
