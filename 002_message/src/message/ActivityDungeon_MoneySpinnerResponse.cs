/*
 * Defines a protobuf-net message with four optional ints at tags 1 to 4 and a nested
 * ActivityDungeon_Info at tag 5. Any scalar equal to zero and a null dungeon_info are left off the
 * wire. The receiver therefore sees them as defaults, not as explicit values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_MoneySpinnerResponse")]
    public class ActivityDungeon_MoneySpinnerResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _consume_item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"consume_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item_id
        {
            get { return _consume_item_id; }
            set { _consume_item_id = value; }
        }
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire. Renumbering any of these
        /// breaks decoding against peers that still use the old numbers.
        /// </summary>
        private int _left_item_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"left_item_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_item_count
        {
            get { return _left_item_count; }
            set { _left_item_count = value; }
        }
        private int _silver = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        /// <summary>
        /// Stays null after deserialization when tag 5 is missing, so check it before reading the
        /// nested fields.
        /// </summary>
        private ActivityDungeon_Info _dungeon_info = null;
        [ProtoMember(5, IsRequired = false, Name=@"dungeon_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ActivityDungeon_Info dungeon_info
        {
            get { return _dungeon_info; }
            set { _dungeon_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
