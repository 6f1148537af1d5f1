/*
 * Protobuf-net contract for a purchase reply. ret is always written, left_gold, commodity_id and
 * cur_buy_count are optional ints, and rewards is a repeated list of Common_RewardInfo. Fields the
 * class does not declare go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"HalfShop_BuyCommodityResponse")]
    public class HalfShop_BuyCommodityResponse : IExtensible
    {
        public HalfShop_BuyCommodityResponse() {}
        
        /// <summary>
        /// IsRequired with no DefaultValue, so ret is written even when it is 0.
        /// </summary>
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Optional with a default of 0, so a value of 0 is skipped on write; a reader sees 0 both
        /// when the sender set 0 and when it sent nothing.
        /// </summary>
        private int _left_gold = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"left_gold", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }

        private int _commodity_id = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"commodity_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }

        private int _cur_buy_count = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"cur_buy_count", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cur_buy_count
        {
            get { return _cur_buy_count; }
            set { _cur_buy_count = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so the deserializer appends decoded items into this instance
        /// and senders call Add rather than assign. An empty list writes nothing for field 5 and
        /// reads back as an empty list, never null.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(5, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
