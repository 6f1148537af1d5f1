/*
 * Protobuf-net contract with an always-written ret, a repeated Item_OneItem list in field 2 and an
 * optional int silver in field 3. Fields the class does not declare go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_SellItemsResponse")]
    public class Item_SellItemsResponse : IExtensible
    {
        public Item_SellItemsResponse() { }

        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Filled in place on read and through Add on write; an empty list emits nothing.
        /// </summary>
        private readonly List<Item_OneItem> _items = new List<Item_OneItem>();
        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<Item_OneItem> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Defaults to 0, so a silver of 0 is omitted and an absent field reads back as 0.
        /// </summary>
        private int _silver = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"silver", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
