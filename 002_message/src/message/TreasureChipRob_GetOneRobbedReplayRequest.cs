/*
 * Identifies one replay by two long ids, user_id under tag 1 and replay_id under tag 2, in a
 * protobuf-net message. Both are varints omitted on write when 0.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_GetOneRobbedReplayRequest")]
    public class TreasureChipRob_GetOneRobbedReplayRequest : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_GetOneRobbedReplayRequest() {}
        private long _user_id = default(long);
        private long _replay_id = default(long);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// A long in varint form needs one byte per 7 bits of value. replay_id 1000 therefore takes
        /// two value bytes, 0xE8 0x07, after key 0x10.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"replay_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }

        #region IExtensible
        /// <summary>
        /// Keeps fields this contract does not declare, so they can be written back.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
