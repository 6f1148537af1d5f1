/*
 * Protobuf-net reply contract with a required int32 at tag 1, a repeated Astrology_RewardInfo list
 * at tag 2, optional int32 values at tags 3 and 5, and an optional nested Astrology_DayRefreshInfo
 * at tag 4. The tag 2 list and the rewards list inside refresh_info share an element type, but
 * they are separate collections filled from separate tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_RefreshAstrologyRewardResponse")]
    public class Astrology_RefreshAstrologyRewardResponse : IExtensible
    {
        /// <summary>
        /// Always emitted, including when 0, since IsRequired is true.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Created with the object and never replaced. Deserialization appends each decoded entry,
        /// so an absent tag leaves the list empty rather than null.
        /// </summary>
        private readonly List<Astrology_RewardInfo> _rewards = new List<Astrology_RewardInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Astrology_RewardInfo> rewards
        {
            get { return _rewards; }
        }
  
        private int _has_refresh_reward_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"has_refresh_reward_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_refresh_reward_count
        {
            get { return _has_refresh_reward_count; }
            set { _has_refresh_reward_count = value; }
        }
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        /// <summary>
        /// Omitted on write while 0.
        /// </summary>
        private int _left_gold;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
