/*
 * Reports several rob attempts at once: a result code, chip and formula ids, endurance figures, a
 * nested chip and three lists. rewards holds TreasureChipRob_OneTimeReward entries that each wrap
 * their own reward list, so rewards stay grouped into separate lists after encoding, while
 * draw_rewards and levelup_rewards are flat Common_RewardInfo lists. Scalars are optional varints
 * skipped when 0, and chip is skipped when null.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_RobTenTimesResponse")]
    public class TreasureChipRob_RobTenTimesResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_RobTenTimesResponse() {}
        /// <summary>
        /// Here ret is optional, so a ret of 0 is not written at all, unlike the required ret in
        /// the compose and end-rob responses.
        /// </summary>
        private int _ret = default(int);
        private int _chip_id = default(int);
        private int _endurance = default(int);
        private int _update_endurance_time = default(int);
        private readonly global::System.Collections.Generic.List<TreasureChipRob_OneTimeReward> _rewards = new global::System.Collections.Generic.List<TreasureChipRob_OneTimeReward>();
        
        private TreasureChipRob_OneTreasureChip _chip = null;
        /// <summary>
        /// draw_rewards is written under tag 7 with key 0x3A. Merging into an existing instance
        /// appends to the entries already present rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _draw_rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private int _formula_id = default(int);
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _levelup_rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// endurance and update_endurance_time, under tags 3 and 4, use key bytes 0x18 and 0x20 and
        /// are set independently of each other.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endurance
        {
            get { return _endurance; }
            set { _endurance = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"update_endurance_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int update_endurance_time
        {
            get { return _update_endurance_time; }
            set { _update_endurance_time = value; }
        }
        /// <summary>
        /// Each OneTimeReward is a length-delimited entry with key 0x2A, holding one 0x0A entry per
        /// Common_RewardInfo. An empty OneTimeReward still takes two bytes, 0x2A 0x00, so empty
        /// groups keep their place in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TreasureChipRob_OneTimeReward> rewards
        {
            get { return _rewards; }
        }
    
        /// <summary>
        /// A null chip is left out; when set, it is nested under key 0x32.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TreasureChipRob_OneTreasureChip chip
        {
            get { return _chip; }
            set { _chip = value; }
        }
        [global::ProtoBuf.ProtoMember(7, Name=@"draw_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> draw_rewards
        {
            get { return _draw_rewards; }
        }
    
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        /// <summary>
        /// Tag 9 gives key byte 0x4A for each levelup_rewards entry. The list is never null because
        /// its readonly field is filled at construction.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"levelup_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> levelup_rewards
        {
            get { return _levelup_rewards; }
        }

        #region IExtensible
        /// <summary>
        /// Fields this contract does not declare are held here and written back on reserialization.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
