/*
 * Protobuf response for a finished challenge level: seven integer fields on tags 1 to 7, then
 * three repeated Common_RewardInfo lists on tags 8 to 10. Scalars equal to 0 are left off the wire
 * and read back as 0, so a receiver cannot tell an explicit zero from an absent field. Each list
 * is created once per instance and has no setter. Callers fill the lists with Add, and the
 * serializer fills them in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_FinishChallengeLevelResponse")]
    public class Pve_FinishChallengeLevelResponse : IExtensible
    {
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire. Changing a number breaks
        /// compatibility with peers; renaming the property does not change the binary format.
        /// </summary>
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
        private int _left_energy = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"left_energy", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_energy
        {
            get { return _left_energy; }
            set { _left_energy = value; }
        }
        private int _energy_time = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"energy_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int energy_time
        {
            get { return _energy_time; }
            set { _energy_time = value; }
        }
        /// <summary>
        /// Tag 7 as a varint field gives the key byte 0x38, which is (7 &lt;&lt; 3) | 0. A
        /// need_refresh of 1 is therefore sent as 38 01, and 0 is not sent at all.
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
        /// The list is readonly and exposed only through a getter. Deserializing into an instance
        /// that already holds entries appends to this list instead of replacing it, so clear it
        /// before reusing the instance. Each element is written as its own length-delimited tag-8
        /// entry, and an empty list writes nothing.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(8, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// Same append-on-read behaviour as rewards, on tag 9; the order of entries is preserved on
        /// the wire.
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
        /// Stores unknown fields from the peer so that re-serializing this object keeps them; it
        /// stays null until something requests it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
