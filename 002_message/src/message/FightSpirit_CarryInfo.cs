/*
 * FightSpirit_CarryInfo pairs a carry_pos with a carry_id, both optional ints. It is the element
 * type of the carry_info lists in FightSpirit_ChangeOnGeneralRequest and
 * FightSpirit_ChangeGeneralResponse.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightSpirit_CarryInfo")]
    public class FightSpirit_CarryInfo : global::ProtoBuf.IExtensible
    {

        private int _carry_pos;
        private int _carry_id;

        /// <summary>
        /// A carry_pos of 0 is not written, so a reader cannot tell position 0 from an unset
        /// position. An entry with both fields at 0 still takes one place in a list, as an empty
        /// message.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"carry_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int carry_pos
        {
            get { return _carry_pos; }
            set { _carry_pos = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"carry_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int carry_id
        {
            get { return _carry_id; }
            set { _carry_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
