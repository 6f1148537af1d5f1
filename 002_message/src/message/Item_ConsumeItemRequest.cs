/*
 * Protobuf-net contract wrapping a single optional Item_OneItem as field 1, with an extension
 * store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeItemRequest")]
    public class Item_ConsumeItemRequest : IExtensible
    {
        public Item_ConsumeItemRequest() {}
        
        /// <summary>
        /// If item is left null, nothing is written and the receiver reads a null item.
        /// </summary>
        private Item_OneItem _item = null;
        [ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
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
