/*
 * FightSpirit_OneSpirit describes one spirit record with five optional ints under tags 1 to 5:
 * spirit_id, template_id, belong_to, exp and level. Like Equip_OneEquip, it carries an instance
 * id, a template_id and a belong_to field, but it has no lists. Every field holding zero is left
 * off the wire, so a freshly constructed instance encodes to nothing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FightSpirit_OneSpirit")]
    public class FightSpirit_OneSpirit : global::ProtoBuf.IExtensible
    {

        private int _spirit_id;
        private int _template_id;
        private int _belong_to;
        private int _exp;
        private int _level;

        /// <summary>
        /// A spirit_id of 0 is not written, so it cannot be told apart from a missing id.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"spirit_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spirit_id
        {
            get { return _spirit_id; }
            set { _spirit_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        /// <summary>
        /// belong_to is tag 3 here but tag 4 in Equip_OneEquip. Code that handles the two types
        /// alike must go by property name, not by tag number.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"belong_to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int belong_to
        {
            get { return _belong_to; }
            set { _belong_to = value; }
        }

        /// <summary>
        /// exp and level are independent fields. Nothing in this class derives one from the other
        /// or bounds either value.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
