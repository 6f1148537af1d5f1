/*
 * Describes one chip as two optional integers, chip_id under tag 1 and num under tag 2. It is
 * nested inside the compose and rob responses, both singly and in lists.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_OneTreasureChip")]
    public class TreasureChipRob_OneTreasureChip : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_OneTreasureChip() {}
        private int _chip_id = default(int);
        private int _num = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// A num of 0 is not written, so such a chip encodes only its chip_id. chip_id 3 with num 0
        /// is the two bytes 0x08 0x03.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
