/*
 * FamousGenerals_UpgradeFamousGeneralResponse holds ten optional ints and two lists:
 * endurance_ach_ids of ints and gifts of FamousGenerals_GiftInfo. Unlike in the Equip responses,
 * ret here is optional, so a ret of 0 is not written and a reader gets 0 from its absence. The
 * tags run from 1 to 12, and they alone fix which field each value belongs to.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_UpgradeFamousGeneralResponse")]
    public class FamousGenerals_UpgradeFamousGeneralResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The fields are declared in a different order from their tags. upgrade_template_id and
        /// endurance come after the lists here but carry tags 11 and 12.
        /// </summary>
        private int _ret;
        private int _add_exp;
        private int _add_level;
        private int _crit_count;
        private int _cur_level;
        private int _cur_exp;
        private int _endurance_limit;
        private int _last_update_endurance;
        /// <summary>
        /// Both lists are readonly and start empty, so their getters never return null, and reading
        /// a message appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _endurance_ach_ids = new global::System.Collections.Generic.List<int>();
        private readonly global::System.Collections.Generic.List<FamousGenerals_GiftInfo> _gifts = new global::System.Collections.Generic.List<FamousGenerals_GiftInfo>();
        private int _upgrade_template_id;
        private int _endurance;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// add_exp and cur_exp travel as separate fields. Nothing in this class keeps cur_exp
        /// consistent with add_exp or checks either value against a level.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"add_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_exp
        {
            get { return _add_exp; }
            set { _add_exp = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"add_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_level
        {
            get { return _add_level; }
            set { _add_level = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"crit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit_count
        {
            get { return _crit_count; }
            set { _crit_count = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cur_level
        {
            get { return _cur_level; }
            set { _cur_level = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cur_exp
        {
            get { return _cur_exp; }
            set { _cur_exp = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"endurance_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endurance_limit
        {
            get { return _endurance_limit; }
            set { _endurance_limit = value; }
        }

        /// <summary>
        /// last_update_endurance is a 32-bit signed int. Like the other optional fields, a value of
        /// 0 is dropped from the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"last_update_endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_update_endurance
        {
            get { return _last_update_endurance; }
            set { _last_update_endurance = value; }
        }

        /// <summary>
        /// This list is not packed, so each id is its own tag 9 entry. An empty list adds no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"endurance_ach_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> endurance_ach_ids
        {
            get { return _endurance_ach_ids; }
        }

        /// <summary>
        /// This list uses the same FamousGenerals_GiftInfo element type as the request's gifts
        /// list, but sits at tag 10 here instead of tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FamousGenerals_GiftInfo> gifts
        {
            get { return _gifts; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"upgrade_template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int upgrade_template_id
        {
            get { return _upgrade_template_id; }
            set { _upgrade_template_id = value; }
        }

        /// <summary>
        /// endurance (tag 12) is separate from endurance_limit (tag 7). Nothing in this class keeps
        /// endurance at or below the limit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int endurance
        {
            get { return _endurance; }
            set { _endurance = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
