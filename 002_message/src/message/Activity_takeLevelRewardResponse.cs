/*
 * Defines a protobuf-net message with int ret and level at tags 1 and 2, plus a repeated
 * Common_RewardInfo list at tag 3. Here level sits at tag 2, whereas
 * Activity_takeLevelRewardRequest uses tag 1. The two classes therefore cannot read each other's
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_takeLevelRewardResponse")]
    public class Activity_takeLevelRewardResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _level = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Getter-only, so fill it through Add. When there are no rewards, no tag 3 is written at
        /// all.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
