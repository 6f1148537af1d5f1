/*
 * Holds two optional integers for protobuf-net, formula_id under tag 1 and type under tag 2. Both
 * are varint fields that are omitted on write when 0.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_ChipComposeRequest")]
    public class TreasureChipRob_ChipComposeRequest : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_ChipComposeRequest() {}
        private int _formula_id = default(int);
        private int _type = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }
        /// <summary>
        /// Field 2 uses key byte 0x10, so formula_id 5 and type 1 together encode as 0x08 0x05 0x10
        /// 0x01, four bytes in all.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        #region IExtensible
        /// <summary>
        /// Stores fields this contract does not declare, so they are written back unchanged.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
