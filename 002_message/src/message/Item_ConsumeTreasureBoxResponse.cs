/*
 * Protobuf-net contract returning an always-written ret, a repeated Common_RewardInfo list in
 * field 2, and two optional Item_OneItem messages, box and key, in fields 3 and 4. Fields the
 * class does not declare are held in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeTreasureBoxResponse")]
    public class Item_ConsumeTreasureBoxResponse : IExtensible
    {
        public Item_ConsumeTreasureBoxResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Getter-only list populated in place on read; an empty list emits nothing for field 2.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        /// <summary>
        /// Same Item_OneItem shape as the request's box, but it uses field 3 here because field
        /// numbers are scoped to each message.
        /// </summary>
        private Item_OneItem _box = null;
        [ProtoMember(3, IsRequired = false, Name = @"box", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem box
        {
            get { return _box; }
            set { _box = value; }
        }

        /// <summary>
        /// Null by default and omitted while null.
        /// </summary>
        private Item_OneItem _key = null;
        [ProtoMember(4, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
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
