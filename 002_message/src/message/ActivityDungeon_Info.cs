/*
 * Carries five optional int fields for one ActivityDungeon_Info record, which the dungeon response
 * messages in this document nest. All five use plain varint encoding and are omitted when zero. A
 * record whose fields are all zero still serializes as an empty submessage, which yields a
 * non-null reference in the parent after decoding.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_Info")]
    public class ActivityDungeon_Info : IExtensible
    {
        /// <summary>
        /// TwosComplement means standard varint: an id such as 5 costs one byte, while -1 would
        /// cost ten.
        /// </summary>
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
        private int _challenge_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int challenge_count
        {
            get { return _challenge_count; }
            set { _challenge_count = value; }
        }
        private int _today_purchase_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"today_purchase_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int today_purchase_count
        {
            get { return _today_purchase_count; }
            set { _today_purchase_count = value; }
        }
        /// <summary>
        /// Stored as an int, not a bool. The class accepts any value, and zero is the default that
        /// gets omitted.
        /// </summary>
        private int _is_dungeon_open = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"is_dungeon_open", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_dungeon_open
        {
            get { return _is_dungeon_open; }
            set { _is_dungeon_open = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
