/*
 * Equip_ReplaceWashInfoRequest carries an equipment id under tag 1 and an int type under tag 2,
 * and keeps unknown fields in its extension object.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Equip_ReplaceWashInfoRequest")]
    public class Equip_ReplaceWashInfoRequest : global::ProtoBuf.IExtensible
    {

        private int _equip_id;
        private int _type;

        /// <summary>
        /// IsRequired = true means equip_id is always written, even when it is 0, so a reader
        /// always sees tag 1. The type field, by contrast, is dropped from the wire when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
