/*
 * Protobuf-net reply contract with a required int32 at tag 1, an optional int32 at tag 2, an
 * optional nested Astrology_DayRefreshInfo at tag 3, and a repeated Common_RewardInfo list at tag
 * 4. The list is declared before tag 3, but protobuf-net orders its output by tag number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_TakeAstrologyRewardResponse")]
    public class Astrology_TakeAstrologyRewardResponse : IExtensible
    {
        /// <summary>
        /// Serialized even when 0 because IsRequired is true.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _astrology_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"astrology_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int astrology_count
        {
            get { return _astrology_count; }
            set { _astrology_count = value; }
        }
        /// <summary>
        /// This list has no setter, so decoded rewards are appended to this instance. An empty list
        /// emits no bytes.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
  
        /// <summary>
        /// Null when tag 3 is absent.
        /// </summary>
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
