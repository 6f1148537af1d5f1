/*
 * Describes one protobuf-net message with five optional fields at tags 1 to 5 and a repeated list
 * of Common_RewardInfo at tag 6. When an optional member equals its declared default, it is
 * skipped on write, so a zero int or a null ActivityDungeon_Info never reaches the wire. Tags this
 * class does not declare are kept in the extension object, so a round trip does not drop them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_FinishLevelResponse")]
    public class ActivityDungeon_FinishLevelResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Null means tag 2 was absent. Check it before reading any nested field.
        /// </summary>
        private ActivityDungeon_Info _dungeon_info = null;
        [ProtoMember(2, IsRequired = false, Name=@"dungeon_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ActivityDungeon_Info dungeon_info
        {
            get { return _dungeon_info; }
            set { _dungeon_info = value; }
        }
        private int _consume_item_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"consume_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item_id
        {
            get { return _consume_item_id; }
            set { _consume_item_id = value; }
        }
        private int _left_item_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"left_item_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_item_count
        {
            get { return _left_item_count; }
            set { _left_item_count = value; }
        }
        /// <summary>
        /// Plain varint encoding: small positive values cost one or two bytes, but a negative value
        /// costs ten.
        /// </summary>
        private int _damage = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        /// <summary>
        /// The list is getter-only and created once, so callers fill it with Add. Deserializing
        /// into an existing instance appends to the items already there instead of replacing them.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(6, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
