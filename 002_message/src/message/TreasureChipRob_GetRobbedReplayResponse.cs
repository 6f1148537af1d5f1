/*
 * Returns a result code and a list of TreasureChipRob_ReplayInfo entries in one protobuf-net
 * message. ret is optional and left out when 0. The list is created empty with the object and
 * filled in place.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_GetRobbedReplayResponse")]
    public class TreasureChipRob_GetRobbedReplayResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_GetRobbedReplayResponse() {}
        private int _ret = default(int);
        private readonly global::System.Collections.Generic.List<TreasureChipRob_ReplayInfo> _replays = new global::System.Collections.Generic.List<TreasureChipRob_ReplayInfo>();
        
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Each ReplayInfo is written as a separate length-delimited entry with key 0x12, so an
        /// empty list adds no bytes. On read, entries are appended to whatever the list already
        /// holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"replays", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TreasureChipRob_ReplayInfo> replays
        {
            get { return _replays; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
