/*
 * Protobuf-net contract with the same shape as the chip-compose reply. ret is always written, a
 * repeated Common_RewardInfo list sits in field 2 and an optional Item_OneItem sits in field 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeRewardBoxResponse")]
    public class Item_ConsumeRewardBoxResponse : IExtensible
    {
        public Item_ConsumeRewardBoxResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Readonly list that the deserializer appends to. It has no setter, so callers fill it
        /// with Add, and nothing is written when it is empty.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// Null unless set. A null value is left off the wire and reads back as null.
        /// </summary>
        private Item_OneItem _item = null;
        [ProtoMember(3, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
