/*
 * Protobuf-net contract pairing an item_id with an item_num. It is the nested item message shared
 * by the item, chip-compose, box and sell messages.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_OneItem")]
    public class Item_OneItem : IExtensible
    {
        public Item_OneItem() {}
        
        /// <summary>
        /// Required, so item_id is written even when it is 0.
        /// </summary>
        private int _item_id;
        [ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Optional with a default of 0, so a count of 0 is skipped and reads back as 0.
        /// </summary>
        private int _item_num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
