/*
 * Identifies the target of a rob with three optional ints, robbed_id, chip_id and formula_id,
 * under tags 1 to 3 of a protobuf-net message. Each is a varint left out when 0.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_RobTenTimesRequest")]
    public class TreasureChipRob_RobTenTimesRequest : global::ProtoBuf.IExtensible
    {
		/// <summary>
		/// The parameterless constructor lets protobuf-net create an instance before it sets fields
		/// from the wire.
		/// </summary>
		public TreasureChipRob_RobTenTimesRequest() {}
        private int _robbed_id = default(int);
        private int _chip_id = default(int);
        private int _formula_id = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"robbed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robbed_id
        {
            get { return _robbed_id; }
            set { _robbed_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// robbed_id 2, chip_id 5 and formula_id 1 encode as 0x08 0x02 0x10 0x05 0x18 0x01, six
        /// bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }

        #region IExtensible
        /// <summary>
        /// Fields not declared here are kept and written back on reserialization.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
