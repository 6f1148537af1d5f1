/*
 * Pairs a result code and a type with two repeated lists, rewards of Common_RewardInfo and chips
 * of TreasureChipRob_OneTreasureChip, in one protobuf-net message. ret is the only field written
 * even when 0. The lists sit in readonly fields and are exposed only through getters, so callers
 * fill them in place with Add rather than replacing them.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_ChipComposeResponse")]
    public class TreasureChipRob_ChipComposeResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_ChipComposeResponse() {}
        private int _ret = default(int);
        private int _type = default(int);
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private readonly global::System.Collections.Generic.List<TreasureChipRob_OneTreasureChip> _chips = new global::System.Collections.Generic.List<TreasureChipRob_OneTreasureChip>();
        
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired = true makes protobuf-net write ret on every serialization, so a ret of 0
        /// still costs two bytes, 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Each list item is written as its own length-delimited entry under tag 3, with key byte
        /// 0x1A. On read, items are appended to the existing list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
    
        [global::ProtoBuf.ProtoMember(4, Name=@"chips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TreasureChipRob_OneTreasureChip> chips
        {
            get { return _chips; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
