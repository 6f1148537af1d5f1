/*
 * Protobuf response for a multi-challenge level: seven integer fields on tags 1 to 7, then a
 * repeated Pve_multi_battle_reward list (tag 8) and two repeated Common_RewardInfo lists (tags 9
 * and 10). Integers equal to 0 are omitted and read back as 0. The lists are created with the
 * instance and have no setters, so both callers and the serializer add to them in place rather
 * than assigning new lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_StartMultiChallengeLevelResponse")]
    public class Pve_StartMultiChallengeLevelResponse : IExtensible
    {
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private int _npc_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        private int _level_id = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"level_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        /// <summary>
        /// Echoes the request's count on tag 5 here, while the request uses tag 4. Each message's
        /// own tag is what the wire uses, so the two numbers must not be mixed up when editing
        /// either contract.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Tag 6 gives the key byte 0x30. A battle_time of 0 is omitted and a negative value takes
        /// ten bytes.
        /// </summary>
        private int _battle_time = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"battle_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int battle_time
        {
            get { return _battle_time; }
            set { _battle_time = value; }
        }
        /// <summary>
        /// Tag 7 gives the key byte 0x38, so need_refresh 1 is sent as 38 01.
        /// </summary>
        private int _need_refresh = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"need_refresh", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int need_refresh
        {
            get { return _need_refresh; }
            set { _need_refresh = value; }
        }
        /// <summary>
        /// Each element is written as a separate length-delimited tag-8 entry, in list order.
        /// Deserializing into a reused instance appends after the existing entries, so clear the
        /// list first if the instance is reused.
        /// </summary>
        private readonly List<Pve_multi_battle_reward> _reward = new List<Pve_multi_battle_reward>();
        [ProtoMember(8, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Pve_multi_battle_reward> reward
        {
            get { return _reward; }
        }
        /// <summary>
        /// Same append-on-read behaviour as reward; an empty list writes no bytes.
        /// </summary>
        private readonly List<Common_RewardInfo> _rand_rewards = new List<Common_RewardInfo>();
        [ProtoMember(9, Name=@"rand_rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rand_rewards
        {
            get { return _rand_rewards; }
        }
        private readonly List<Common_RewardInfo> _levelup_rewards = new List<Common_RewardInfo>();
        [ProtoMember(10, Name=@"levelup_rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> levelup_rewards
        {
            get { return _levelup_rewards; }
        }
        /// <summary>
        /// Holds fields this class does not declare, so they survive a round trip; it is created
        /// only on request.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
