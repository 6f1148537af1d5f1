/*
 * Returns a result code, the two ids of a replay and the replay itself as an opaque byte array,
 * all in one protobuf-net message. The three numbers are optional varints dropped on write when 0.
 * replay starts null and is written only once set.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_GetOneRobbedReplayResponse")]
    public class TreasureChipRob_GetOneRobbedReplayResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_GetOneRobbedReplayResponse() {}
        private int _ret = default(int);
        private long _user_id = default(long);
        private long _replay_id = default(long);
        /// <summary>
        /// The array is carried as-is; nothing here reads or checks its contents.
        /// </summary>
        private byte[] _replay = null;
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }
        /// <summary>
        /// Written as a length-delimited field with key 0x22. A 300-byte array costs 1 key byte, 2
        /// length bytes (0xAC 0x02) and the 300 data bytes, 303 bytes in total.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] replay
        {
            get { return _replay; }
            set { _replay = value; }
        }

        #region IExtensible
        /// <summary>
        /// Fields this contract does not declare are kept here for round trips.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
