/*
 * Protobuf-net contract describing one shop entry, nested as an element of
 * HalfShop_GetShopInfoResponse.comms. It holds four optional ints (commodity_id, cost_gold,
 * max_buy_count, cur_buy_count), a repeated list of Common_RewardShowInfo in field 5 and an
 * optional vip_limit in field 6. Fields the class does not declare are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"HalfShop_Commodity")]
    public class HalfShop_Commodity : IExtensible
    {
        public HalfShop_Commodity() {}
        
        /// <summary>
        /// Each optional int in this class defaults to 0, so a 0 is omitted on write and a missing
        /// field reads back as 0.
        /// </summary>
        private int _commodity_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"commodity_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }

        private int _cost_gold = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"cost_gold", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cost_gold
        {
            get { return _cost_gold; }
            set { _cost_gold = value; }
        }

        /// <summary>
        /// max_buy_count and cur_buy_count are separate fields, and this class never compares or
        /// clamps them. Any check such as cur_buy_count &lt; max_buy_count belongs to the code that
        /// reads them.
        /// </summary>
        private int _max_buy_count = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"max_buy_count", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int max_buy_count
        {
            get { return _max_buy_count; }
            set { _max_buy_count = value; }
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
        /// Getter-only list that deserialization fills in place. Elements go out as repeated field
        /// 5 in list order, and an empty list writes nothing.
        /// </summary>
        private readonly List<Common_RewardShowInfo> _comms = new List<Common_RewardShowInfo>();
        [ProtoMember(5, Name = @"comms", DataFormat = DataFormat.Default)]
        public List<Common_RewardShowInfo> comms
        {
            get { return _comms; }
        }
  
        /// <summary>
        /// Field 6 follows the list in tag order. Tag numbers, not declaration order, define the
        /// wire layout, so renumbering a member breaks compatibility with peers that use the
        /// current numbers.
        /// </summary>
        private int _vip_limit = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"vip_limit", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int vip_limit
        {
            get { return _vip_limit; }
            set { _vip_limit = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
