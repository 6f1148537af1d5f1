/*
 * Sends one optional integer, has_info, as a protobuf-net message under tag 1. When it is 0
 * nothing is written, so the encoded message is empty.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_GetRobbedReplayRequest")]
    public class TreasureChipRob_GetRobbedReplayRequest : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_GetRobbedReplayRequest() {}
        private int _has_info = default(int);
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Any int is accepted, but TwosComplement makes a negative value cost ten bytes on the
        /// wire.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int has_info
        {
            get { return _has_info; }
            set { _has_info = value; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
