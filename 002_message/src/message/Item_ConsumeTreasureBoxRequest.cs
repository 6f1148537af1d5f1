/*
 * Protobuf-net contract carrying two optional nested Item_OneItem messages, box in field 1 and key
 * in field 2, plus an extension store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeTreasureBoxRequest")]
    public class Item_ConsumeTreasureBoxRequest : IExtensible
    {
        public Item_ConsumeTreasureBoxRequest() {}
        
        /// <summary>
        /// box and key are independent and either may be null. A null member is simply not written,
        /// and the receiver sees null for it.
        /// </summary>
        private Item_OneItem _box = null;
        [ProtoMember(1, IsRequired = false, Name = @"box", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem box
        {
            get { return _box; }
            set { _box = value; }
        }

        private Item_OneItem _key = null;
        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem key
        {
            get { return _key; }
            set { _key = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
