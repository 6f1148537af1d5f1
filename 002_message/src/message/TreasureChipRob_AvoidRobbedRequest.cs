/*
 * Carries a single integer, cost_type, as a protobuf-net message under tag 1 as a varint. A value
 * of 0 matches the declared default and is left out of the encoded bytes.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_AvoidRobbedRequest")]
    public class TreasureChipRob_AvoidRobbedRequest : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_AvoidRobbedRequest() {}
        private int _cost_type = default(int);
        private ProtoBuf.IExtension extensionObject;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost_type
        {
            get { return _cost_type; }
            set { _cost_type = value; }
        }

        #region IExtensible
        /// <summary>
        /// Fields read from the wire that this contract does not declare are kept in
        /// extensionObject, so they survive a read-and-rewrite of the message.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
