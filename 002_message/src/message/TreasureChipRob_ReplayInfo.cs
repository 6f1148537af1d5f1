/*
 * Describes one replay entry as ten optional fields under tags 1 to 10: three long ids, a name
 * string and six integers. Each number is a varint dropped on write when 0, and the name is
 * dropped when it equals its default, so a reader fills any missing field from the initializers
 * below. Instances travel inside the replays list of TreasureChipRob_GetRobbedReplayResponse.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_ReplayInfo")]
    public class TreasureChipRob_ReplayInfo : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_ReplayInfo() {}
        /// <summary>
        /// The three long ids keep values beyond the int range. Tags 1 to 3 give key bytes 0x08,
        /// 0x10 and 0x18.
        /// </summary>
        private long _replay_id = default(long);
        private long _owner_id = default(long);
        private long _robber_id = default(long);
        /// <summary>
        /// Initialized to match its DefaultValue attribute, so a reader that finds no tag 4 leaves
        /// this value in place instead of null.
        /// </summary>
        private string _robber_name = "";
        private int _main_general_temid = default(int);
        private int _robber_level = default(int);
        private int _treasure_piece_temid = default(int);
        private int _result = default(int);
        private int _create_time = default(int);
        private int _robber_vip = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long owner_id
        {
            get { return _owner_id; }
            set { _owner_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"robber_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long robber_id
        {
            get { return _robber_id; }
            set { _robber_id = value; }
        }
        /// <summary>
        /// Strings are written as UTF-8 with a length prefix under key 0x22. A five-letter ASCII
        /// name takes 1 + 1 + 5 = 7 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robber_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string robber_name
        {
            get { return _robber_name; }
            set { _robber_name = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"main_general_temid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int main_general_temid
        {
            get { return _main_general_temid; }
            set { _main_general_temid = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"robber_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robber_level
        {
            get { return _robber_level; }
            set { _robber_level = value; }
        }
        /// <summary>
        /// Field 7 uses key byte 0x38. The value 200 needs two varint bytes, 0xC8 0x01, so the
        /// field costs three bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"treasure_piece_temid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int treasure_piece_temid
        {
            get { return _treasure_piece_temid; }
            set { _treasure_piece_temid = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Any int value is accepted, but under TwosComplement a negative one would cost ten bytes
        /// on the wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }
        /// <summary>
        /// Tag 10 gives key byte 0x50. Every tag in this class is below 16, so every key fits in
        /// one byte.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"robber_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robber_vip
        {
            get { return _robber_vip; }
            set { _robber_vip = value; }
        }

        #region IExtensible
        /// <summary>
        /// Fields this contract does not declare are kept in extensionObject and survive a round
        /// trip.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
