/*
 * FamousGenerals_GiftInfo is a pair of ints, template_id and count. It is the element type of the
 * gifts lists in both FamousGenerals_UpgradeFamousGeneralRequest and
 * FamousGenerals_UpgradeFamousGeneralResponse.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_GiftInfo")]
    public class FamousGenerals_GiftInfo : global::ProtoBuf.IExtensible
    {

        private int _template_id;
        private int _count;

        /// <summary>
        /// Both fields default to 0 and are skipped when 0. An entry with count 0 still appears in
        /// a list but carries only its template_id, and if template_id is also 0 the entry is
        /// empty.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
