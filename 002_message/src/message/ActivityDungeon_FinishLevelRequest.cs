/*
 * Protocol Buffers request reporting a finished activity-dungeon level. It carries the dungeon and
 * level ids, a consumed item id, the damage dealt and a match result in fields 1 to 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_FinishLevelRequest")]
    public class ActivityDungeon_FinishLevelRequest : IExtensible
    {
        private int _dungeon_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        private int _dungeon_level_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"dungeon_level_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dungeon_level_id
        {
            get { return _dungeon_level_id; }
            set { _dungeon_level_id = value; }
        }
        /// <summary>
        /// Zero is the default for this and the other int fields, and protobuf-net leaves default
        /// values off the wire, so zero and unset read back the same.
        /// </summary>
        private int _consume_item_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"consume_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item_id
        {
            get { return _consume_item_id; }
            set { _consume_item_id = value; }
        }
        /// <summary>
        /// A signed int written as a two's-complement varint, so a negative value takes ten bytes
        /// on the wire while small positive values take one or two.
        /// </summary>
        private int _damage = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        /// <summary>
        /// A nested message left null unless it is set; a null result is not written when
        /// serialized, and the reader then gets null.
        /// </summary>
        private Match_Result _result = null;
        [ProtoMember(5, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
