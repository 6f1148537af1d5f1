/*
 * FamousGenerals_UpgradeFamousGeneralRequest names a target by template_id (tag 1) and lists
 * FamousGenerals_GiftInfo entries (tag 2). The list belongs to the instance and is filled by
 * adding to it, both before sending and while reading.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_UpgradeFamousGeneralRequest")]
    public class FamousGenerals_UpgradeFamousGeneralRequest : global::ProtoBuf.IExtensible
    {

        private int _template_id;
        private readonly global::System.Collections.Generic.List<FamousGenerals_GiftInfo> _gifts = new global::System.Collections.Generic.List<FamousGenerals_GiftInfo>();

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        /// <summary>
        /// Duplicate template_ids in gifts are kept as separate entries, because nothing in this
        /// class merges or validates them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FamousGenerals_GiftInfo> gifts
        {
            get { return _gifts; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
