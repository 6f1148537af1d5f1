/*
 * Bundles the outcome of a rob into one protobuf-net message: a required ret, ids for the robbed
 * side, chip, formula and replay, one nested chip, and six repeated lists of rewards, user info
 * and npc ids. Scalar fields other than ret are optional varints dropped on write when 0, and chip
 * is dropped when null. Every list is created with the object, held in a readonly field and
 * exposed only through a getter, so the lists are never null and are filled with Add.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_EndChipRobResponse")]
    public class TreasureChipRob_EndChipRobResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_EndChipRobResponse() {}
        /// <summary>
        /// Unlike the other scalars this field has no initializer, but as an int it still starts at
        /// 0.
        /// </summary>
        private int _ret;
        private long _robbed_id = default(long);
        private int _type = default(int);
        private int _chip_id = default(int);
        
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private readonly global::System.Collections.Generic.List<Common_RewardShowInfo> _miss_reward = new global::System.Collections.Generic.List<Common_RewardShowInfo>();
        
        /// <summary>
        /// Starts null. A null chip is not written, and a reader gets null back when tag 7 is
        /// absent.
        /// </summary>
        private TreasureChipRob_OneTreasureChip _chip = null;
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _draw_rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private readonly global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo> _robbed_user_info = new global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo>();
        
        private readonly global::System.Collections.Generic.List<int> _npc_ids = new global::System.Collections.Generic.List<int>();
        
        private int _formula_id = default(int);
        private long _replay_id = default(long);
        
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _levelup_rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Because ret is required, it is written on every serialization as key byte 0x08 followed
        /// by its varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// robbed_id is a long, so values beyond the int range still fit. A value of 1 costs two
        /// bytes, key 0x10 plus 0x01.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"robbed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long robbed_id
        {
            get { return _robbed_id; }
            set { _robbed_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The attribute order on this property differs from its neighbours but has no effect on
        /// encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// rewards, draw_rewards and levelup_rewards share the same element type and are told apart
        /// on the wire only by tags 5, 8 and 13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
    
        [global::ProtoBuf.ProtoMember(6, Name=@"miss_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardShowInfo> miss_reward
        {
            get { return _miss_reward; }
        }
    
        /// <summary>
        /// The nested chip is written as a length-delimited sub-message under key byte 0x3A. A chip
        /// with chip_id 3 and num 2 encodes as 0x3A 0x04 0x08 0x03 0x10 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TreasureChipRob_OneTreasureChip chip
        {
            get { return _chip; }
            set { _chip = value; }
        }
        [global::ProtoBuf.ProtoMember(8, Name=@"draw_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> draw_rewards
        {
            get { return _draw_rewards; }
        }
    
        [global::ProtoBuf.ProtoMember(9, Name=@"robbed_user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TreasureChipRob_RobbedUserShowInfo> robbed_user_info
        {
            get { return _robbed_user_info; }
        }
    
        /// <summary>
        /// The int list is not marked packed, so each entry gets its own key byte 0x50. Ids 5, 7
        /// and 9 take six bytes: 0x50 0x05 0x50 0x07 0x50 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name=@"npc_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> npc_ids
        {
            get { return _npc_ids; }
        }
    
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        /// <summary>
        /// The key for tag 12 is (12 &lt;&lt; 3) | 0 = 0x60, still a single byte because keys for
        /// tags up to 15 fit in one byte.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }
        /// <summary>
        /// Tag 13 with the length-delimited wire type gives key byte 0x6A for each levelup_rewards
        /// entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name=@"levelup_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> levelup_rewards
        {
            get { return _levelup_rewards; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
