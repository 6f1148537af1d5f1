/*
 * Pairs a chip_id under tag 1 with a formula_id under tag 2 in a protobuf-net message. Both are
 * optional varints skipped on write when 0.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_GetRobbedUserRequest")]
    public class TreasureChipRob_GetRobbedUserRequest : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_GetRobbedUserRequest() {}
        /// <summary>
        /// The field initializers set 0 as the starting value, matching the DefaultValue
        /// attributes, so a fresh instance serializes to zero bytes.
        /// </summary>
        private int _chip_id = default(int);
        private int _formula_id = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"formula_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula_id
        {
            get { return _formula_id; }
            set { _formula_id = value; }
        }

        #region IExtensible
        /// <summary>
        /// Holds fields this contract does not declare, so they survive a round trip.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
