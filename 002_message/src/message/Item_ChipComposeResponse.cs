/*
 * Protobuf-net contract returning an always-written ret, a repeated Common_RewardInfo list in
 * field 2 and an optional Item_OneItem in field 3. Fields the class does not declare are kept in
 * the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ChipComposeResponse")]
    public class Item_ChipComposeResponse : IExtensible
    {
        public Item_ChipComposeResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Getter-only list that is filled in place when reading; an empty list writes nothing.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// Stays null unless it is set or present on the wire, and a null item is not written.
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
