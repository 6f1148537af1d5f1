/*
 * FightSpirit_UpgradeRequest names a main_id under tag 1 and a list of int material_ids under tag
 * 2, with an extension object for unknown tags.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightSpirit_UpgradeRequest")]
    public class FightSpirit_UpgradeRequest : global::ProtoBuf.IExtensible
    {

        private int _main_id;
        private readonly global::System.Collections.Generic.List<int> _material_ids = new global::System.Collections.Generic.List<int>();

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"main_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int main_id
        {
            get { return _main_id; }
            set { _main_id = value; }
        }

        /// <summary>
        /// Each material id is written as its own unpacked tag 2 entry. Duplicates are passed
        /// through unchanged, as is an id equal to main_id. With main_id 0 and an empty list, the
        /// request encodes as zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"material_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> material_ids
        {
            get { return _material_ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
