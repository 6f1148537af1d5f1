/*
 * Protobuf-net contract whose only payload is a repeated list of Item_OneItem in field 1, plus an
 * extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_SellItemsRequest")]
    public class Item_SellItemsRequest : IExtensible
    {
        public Item_SellItemsRequest() {}
        /// <summary>
        /// Getter-only, so entries are added with Add and deserialization appends into this
        /// instance. An empty list sends nothing.
        /// </summary>
        private readonly List<Item_OneItem> _items = new List<Item_OneItem>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<Item_OneItem> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
