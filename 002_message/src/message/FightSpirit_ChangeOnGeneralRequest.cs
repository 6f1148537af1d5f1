/*
 * FightSpirit_ChangeOnGeneralRequest sends a general_id (tag 1) together with a list of
 * FightSpirit_CarryInfo entries (tag 2).
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightSpirit_ChangeOnGeneralRequest")]
    public class FightSpirit_ChangeOnGeneralRequest : global::ProtoBuf.IExtensible
    {

        private int _general_id;
        /// <summary>
        /// The readonly list is created with the object. Callers add entries to it, and reading a
        /// message appends to whatever it already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FightSpirit_CarryInfo> _carry_info = new global::System.Collections.Generic.List<FightSpirit_CarryInfo>();

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int general_id
        {
            get { return _general_id; }
            set { _general_id = value; }
        }

        /// <summary>
        /// List order is kept on the wire. Repeated carry_pos values are sent as they stand, since
        /// nothing in this class checks them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"carry_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FightSpirit_CarryInfo> carry_info
        {
            get { return _carry_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
