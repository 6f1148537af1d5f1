/*
 * Defines protobuf-net message contracts as request/response pairs under three name prefixes. The
 * classes hold values only and contain no logic. Each scalar is written as a varint under a fixed
 * tag number. Nested objects and list entries are written as length-delimited sub-messages, and a
 * scalar still equal to its declared default is skipped on write. Every class has an extension
 * slot, so tags it doesn't know from a peer survive being read and written again. Several
 * responses share the same element types, so a commodity or reward list decoded from one reply has
 * the same shape as in another.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace message
{
    /// <summary>
    /// Carries two varint fields. With both at zero, DefaultValue makes the serializer write
    /// nothing, so the encoded request is zero bytes long and still decodes back to zeros.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_GetInfoRequest")]
    [Serializable]
    public class MysticShop_GetInfoRequest : global::ProtoBuf.IExtensible
    {
    
        /// <summary>
        /// Backing store for tag 1. It is a long written as a plain varint: a value of 300 goes out
        /// as key 0x08 (field 1, wire type 0) followed by 0xAC 0x02, while any negative value takes
        /// ten bytes.
        /// </summary>
        private long _user_id;
        private int _has_info;
        /// <summary>
        /// Stays null until Extensible.GetExtensionObject is asked to create it. It then holds
        /// fields this contract has no member for, so a message that is read and rewritten keeps
        /// the tags it doesn't know.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// The serializer creates instances through this parameterless constructor before it
        /// assigns any tag it reads.
        /// </summary>
        public MysticShop_GetInfoRequest() {}

        /// <summary>
        /// The explicit implementation keeps this method off the public surface. The field is
        /// passed by ref so that an extension object created on demand is stored back into
        /// extensionObject; with createIfMissing false and nothing stored, the result is null.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// DefaultValue tells protobuf-net which value not to send. A zero id is omitted on write,
        /// and a reader that sees no tag 1 leaves the field at zero, so zero and absent cannot be
        /// told apart.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get {return _user_id;}
            set {_user_id = value;}
        }
        /// <summary>
        /// Tag 2 follows the same rule: only non-zero values reach the wire. An int written as
        /// TwosComplement is sign-extended, so -1 costs ten bytes rather than five.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int has_info
        {
            get {return _has_info;}
            set {_has_info = value;}
        }
    }
    
    /// <summary>
    /// Tags 1 to 3 and 6 are scalars, and tags 4 and 5 are repeated sub-messages. protobuf-net
    /// orders members by tag number, not by declaration, so ret at tag 6 is written after both
    /// lists.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_GetInfoResponse")]
    [Serializable]
    public class MysticShop_GetInfoResponse : global::ProtoBuf.IExtensible
    {
    
        private int _refresh_count;
        private int _last_update_time;
        private int _today_buy_count;
        private int _ret;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Field initializers run before this body wherever they are declared, so both lists exist
        /// before the serializer adds to them.
        /// </summary>
        public MysticShop_GetInfoResponse() {}
        /// <summary>
        /// Readonly and created with the object, so comms is never null and callers can add to it
        /// directly. A reply without tag 4 decodes to an empty list, not null.
        /// </summary>
        private readonly System.Collections.Generic.List<MysticShop_CommodityInfo> _comms = new System.Collections.Generic.List<MysticShop_CommodityInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_count
        {
            get {return _refresh_count;}
            set {_refresh_count = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_update_time
        {
            get {return _last_update_time;}
            set {_last_update_time = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"today_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int today_buy_count
        {
            get {return _today_buy_count;}
            set {_today_buy_count = value;}
        }
        /// <summary>
        /// A get-only list: the serializer fills it by adding each decoded element. Each item is
        /// written as its own entry under key 0x22 (field 4, wire type 2). Deserializing into an
        /// instance that already holds items appends to them, so clear the list before reusing the
        /// object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MysticShop_CommodityInfo> comms
        {
            get { return _comms; }
        }
  
        /// <summary>
        /// A second list with a different element type under tag 5. It follows the same append and
        /// never-null rules as comms, and an empty list puts nothing on the wire.
        /// </summary>
        private readonly System.Collections.Generic.List<Common_CommodityInfo> _pur_comm_recs = new System.Collections.Generic.List<Common_CommodityInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"pur_comm_recs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_CommodityInfo> pur_comm_recs
        {
            get { return _pur_comm_recs; }
        }
  
        /// <summary>
        /// Unlike the Open_ responses, ret here is optional. A zero ret is not sent, and the reader
        /// gets 0 either way.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get {return _ret;}
            set {_ret = value;}
        }
    }
    
    /// <summary>
    /// Two optional int tags. A request with only item_id set to 7 sends just 0x10 0x07, and
    /// refresh_type reads back as 0 at the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_RefreshRequest")]
    [Serializable]
    public class MysticShop_RefreshRequest : global::ProtoBuf.IExtensible
    {    
        private int _refresh_type;
        private int _item_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public MysticShop_RefreshRequest() {}
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_type
        {
            get { return _refresh_type; }
            set { _refresh_type = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
    }
    /// <summary>
    /// Eight scalar tags, then a commodity list at tag 9. Several names match
    /// MysticShop_GetInfoResponse but under other numbers (refresh_count is tag 1 there and tag 3
    /// here), so the two classes are not interchangeable on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_RefreshResponse")]
    [Serializable]
    public class MysticShop_RefreshResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Tag 1 here, but tag 6 in MysticShop_GetInfoResponse. Code that copies ret between the
        /// two messages must go through the property, never through raw bytes.
        /// </summary>
        private int _ret;
        private int _refresh_type;
        private int _refresh_count;
        private int _last_update_time;
        private int _today_buy_count;
        private int _item_id;
        /// <summary>
        /// Like every int in this class, it is omitted when zero, so a reply carrying only ret and
        /// the list leaves this at 0.
        /// </summary>
        private int _refresh_item_count;
        private int _left_gold;
        private global::ProtoBuf.IExtension extensionObject;
        
        public MysticShop_RefreshResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get {return _ret;}
            set {_ret = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refresh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_type
        {
            get { return _refresh_type; }
            set { _refresh_type = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_count
        {
            get { return _refresh_count; }
            set { _refresh_count = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_update_time
        {
            get { return _last_update_time; }
            set { _last_update_time = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"today_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int today_buy_count
        {
            get { return _today_buy_count; }
            set { _today_buy_count = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"refresh_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_item_count
        {
            get { return _refresh_item_count; }
            set { _refresh_item_count = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
  
        /// <summary>
        /// Key 0x4A (9 &lt;&lt; 3 | 2). The element type matches the comms lists in the other shop
        /// responses, so code that renders one list can take this one. It must not assume the list
        /// is filled, because an empty list is sent as nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<MysticShop_CommodityInfo> _comms = new System.Collections.Generic.List<MysticShop_CommodityInfo>();
        [global::ProtoBuf.ProtoMember(9, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MysticShop_CommodityInfo> comms
        {
            get { return _comms; }
        }

    }
    
    /// <summary>
    /// A single tag. A commodity_id of 0 encodes as an empty message, so the receiver cannot tell
    /// an explicit zero from a missing id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_BuyCommodityRequest")]
    [Serializable]
    public class MysticShop_BuyCommodityRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// A 32-bit int, unlike the long user_id in the info requests. Values outside int range
        /// cannot be carried here.
        /// </summary>
        private int _commodity_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public MysticShop_BuyCommodityRequest() {}
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int commodity_id
        {
            get {return _commodity_id;}
            set {_commodity_id = value;}
        }
    }
    
    /// <summary>
    /// Five scalars (ret, the id and three balances) followed by two lists. Each scalar is skipped
    /// when zero, so a balance of 0 and an unsent balance both read back as 0; a zero here cannot
    /// stand for "unchanged".
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MysticShop_BuyCommodityResponse")]
    [Serializable]
    public class MysticShop_BuyCommodityResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The first member here, as in the refresh response, but tag 6 in
        /// MysticShop_GetInfoResponse. Keep each class's own number when editing.
        /// </summary>
        private int _ret;
        private int _commodity_id;
        private int _left_decomposed_soul;
        private int _left_gold;
        private int _left_silver;
        private global::ProtoBuf.IExtension extensionObject;
        
        public MysticShop_BuyCommodityResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get {return _ret;}
            set {_ret = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int commodity_id
        {
            get {return _commodity_id;}
            set {_commodity_id = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_decomposed_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_decomposed_soul
        {
            get {return _left_decomposed_soul;}
            set {_left_decomposed_soul = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_gold
        {
            get {return _left_gold;}
            set {_left_gold = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_silver
        {
            get {return _left_silver;}
            set {_left_silver = value;}
        }
        /// <summary>
        /// Tag 6. Entries are added in wire order, so list indexes match the order the sender wrote
        /// them.
        /// </summary>
        private readonly System.Collections.Generic.List<Common_RewardInfo> _rewards = new System.Collections.Generic.List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// Tag 7 holds the same element type as comms elsewhere. A reader that merges it into an
        /// existing list will get duplicates unless that list is cleared first.
        /// </summary>
        private readonly System.Collections.Generic.List<MysticShop_CommodityInfo> _comms = new System.Collections.Generic.List<MysticShop_CommodityInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MysticShop_CommodityInfo> comms
        {
            get { return _comms; }
        }
    }
    
    /// <summary>
    /// Element type for the processes list in Open_GetInfoResponse. Its three ints are all
    /// optional, so an element with id 5 and the rest zero appears in the parent as 0x1A 0x02 0x08
    /// 0x05: key, length, then the single field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Open_Progress")]
    [Serializable]
    public class Open_Progress : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// Tag 2. A zero is dropped on write just like the other two fields, so an element with
        /// every field at 0 is sent as key 0x1A and length 0x00.
        /// </summary>
        private int _process;
        private int _taken;
        private ProtoBuf.IExtension extensionObject;
        
        public Open_Progress() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get {return _id;}
            set {_id = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int process
        {
            get {return _process;}
            set {_process = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"taken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taken
        {
            get {return _taken;}
            set {_taken = value;}
        }
    }
    
    /// <summary>
    /// Carries only tag 1 as a long varint, with the same encoding and zero-omission as
    /// MysticShop_GetInfoRequest.user_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Open_GetInfoRequest")]
    [Serializable]
    public class Open_GetInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _user_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public Open_GetInfoRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get {return _user_id;}
            set {_user_id = value;}
        }
    }
    
    /// <summary>
    /// Scalar tags 1 and 2, then the progress list at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Open_GetInfoResponse")]
    [Serializable]
    public class Open_GetInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        private int _open_day;
        private global::ProtoBuf.IExtension extensionObject;
        
        public Open_GetInfoResponse() {}
        /// <summary>
        /// Readonly and initialized here, so processes is never null. A reply with no tag 3 leaves
        /// it empty.
        /// </summary>
        private readonly System.Collections.Generic.List<Open_Progress> _processes = new System.Collections.Generic.List<Open_Progress>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired with no DefaultValue, so ret is written even when it is 0. A reply with every
        /// field at its default still encodes as 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get {return _ret;}
            set {_ret = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open_day
        {
            get {return _open_day;}
            set {_open_day = value;}
        }
        /// <summary>
        /// Filled by adding each Open_Progress in the order read. Reading into a reused instance
        /// appends to what is already there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"processes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Open_Progress> processes
        {
            get { return _processes; }
        }
  
    }

    /// <summary>
    /// A single optional int. An id of 0 yields an empty body, the same bytes as a request built
    /// without setting id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Open_TakeRewardRequest")]
    [Serializable]
    public class Open_TakeRewardRequest : global::ProtoBuf.IExtensible
    {
        private int _id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public Open_TakeRewardRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get {return _id;}
            set {_id = value;}
        }
    }
    
    /// <summary>
    /// Has the same required ret as Open_GetInfoResponse. Here rewards sits at tag 3 between id and
    /// left_gold, while MysticShop_BuyCommodityResponse carries rewards at tag 6, so the tag for a
    /// shared element type differs by message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Open_TakeRewardResponse")]
    [Serializable]
    public class Open_TakeRewardResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        private int _id;
        private int _left_gold;
        private global::ProtoBuf.IExtension extensionObject;
        
        public Open_TakeRewardResponse() {}
        /// <summary>
        /// Created with the object, so rewards is never null even when the reply holds none.
        /// </summary>
        private readonly System.Collections.Generic.List<Common_RewardInfo> _rewards = new System.Collections.Generic.List<Common_RewardInfo>();

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// IsRequired forces this tag onto the wire even for 0, so a receiver that checks for tag 1
        /// always finds it in bytes this class wrote.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get {return _ret;}
            set {_ret = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get {return _id;}
            set {_id = value;}
        }
        /// <summary>
        /// Each element is added in the order read. Reading into a reused instance appends to
        /// existing entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
  
        /// <summary>
        /// Tag 4 is optional: a zero left_gold is not sent and reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_gold
        {
            get {return _left_gold;}
            set {_left_gold = value;}
        }
    }
    
    /// <summary>
    /// Nested state object used by all four PetDuplicate responses, where it travels as a
    /// length-delimited sub-message. Changing one of its tags changes every reply that embeds it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_Info")]
    [Serializable]
    public class PetDuplicate_Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 inside the sub-message. If both counts are 0, the nested message body is empty.
        /// </summary>
        private int _challenge_count;
        private int _today_purchase_count;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_Info() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"challenge_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int challenge_count
        {
            get {return _challenge_count;}
            set {_challenge_count = value;}
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"today_purchase_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int today_purchase_count
        {
            get {return _today_purchase_count;}
            set {_today_purchase_count = value;}
        }
    }
    
    /// <summary>
    /// Same single-field layout as the other info requests: tag 1 holds a long varint that is
    /// omitted when zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_GetInfoRequest")]
    [Serializable]
    public class PetDuplicate_GetInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _user_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_GetInfoRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get {return _user_id;}
            set {_user_id = value;}
        }
    }
    
    /// <summary>
    /// ret at tag 1 and the nested info at tag 2. Unlike the Open_ responses, ret is optional and
    /// dropped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_GetInfoResponse")]
    [Serializable]
    public class PetDuplicate_GetInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        /// <summary>
        /// Starts null and stays null unless the reply carries tag 2. Readers must check it before
        /// touching challenge_count.
        /// </summary>
        private PetDuplicate_Info _info;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_GetInfoResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// A null info leaves tag 2 out entirely. A non-null info whose counts are both 0 is still
        /// written, as key 0x12 followed by length 0x00.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PetDuplicate_Info info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
    
    /// <summary>
    /// Has the same single long tag as PetDuplicate_GetInfoRequest, so both requests encode to
    /// identical bytes for the same user_id. The receiver has to tell them apart by something
    /// outside the message body.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_BuyChallengeCountRequest")]
    [Serializable]
    public class PetDuplicate_BuyChallengeCountRequest : global::ProtoBuf.IExtensible
    {
        private long _user_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_BuyChallengeCountRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get {return _user_id;}
            set {_user_id = value;}
        }
    }
    
    /// <summary>
    /// ret and left_gold at tags 1 and 2, with info moved to tag 3. This differs from
    /// PetDuplicate_GetInfoResponse, where info is tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_BuyChallengeCountResponse")]
    [Serializable]
    public class PetDuplicate_BuyChallengeCountResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        private int _left_gold;
        /// <summary>
        /// Null unless tag 3 is present in the reply, so callers must check it before reading the
        /// counts.
        /// </summary>
        private PetDuplicate_Info _info;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_BuyChallengeCountResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        /// <summary>
        /// Attribute order makes no difference here; only the tag number (3 here, 2 in
        /// PetDuplicate_GetInfoResponse) fixes where info sits on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PetDuplicate_Info info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
    
    /// <summary>
    /// A single optional int. A duplicate_id of 0 sends an empty body.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_StartLevelRequest")]
    [Serializable]
    public class PetDuplicate_StartLevelRequest : global::ProtoBuf.IExtensible
    {
        private int _duplicate_id;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_StartLevelRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"duplicate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duplicate_id
        {
            get {return _duplicate_id;}
            set {_duplicate_id = value;}
        }
    }
    
    /// <summary>
    /// Shares its ret, duplicate_id and info tags (1 to 3) with PetDuplicate_FinishLevelResponse,
    /// so the first three fields of that reply decode the same way here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_StartLevelResponse")]
    [Serializable]
    public class PetDuplicate_StartLevelResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        private int _duplicate_id;
        /// <summary>
        /// Null unless the reply includes tag 3. Code reading the counts after this call must check
        /// for null first.
        /// </summary>
        private PetDuplicate_Info _info;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_StartLevelResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"duplicate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duplicate_id
        {
            get {return _duplicate_id;}
            set {_duplicate_id = value;}
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PetDuplicate_Info info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
    
    /// <summary>
    /// duplicate_id at tag 1 and a nested Match_Result at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_FinishLevelRequest")]
    [Serializable]
    public class PetDuplicate_FinishLevelRequest : global::ProtoBuf.IExtensible
    {
        private int _duplicate_id;
        /// <summary>
        /// A null result omits tag 2. When set, it is written as a nested message under key 0x12,
        /// carrying whatever fields Match_Result defines.
        /// </summary>
        private Match_Result _result;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_FinishLevelRequest() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"duplicate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duplicate_id
        {
            get {return _duplicate_id;}
            set {_duplicate_id = value;}
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
    
    /// <summary>
    /// Uses the StartLevel reply's layout for tags 1 to 3 and adds three ints at tags 4 to 6.
    /// Decoding these bytes as PetDuplicate_StartLevelResponse would fill the first three fields
    /// and keep tags 4 to 6 in that object's extension slot instead of failing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PetDuplicate_FinishLevelResponse")]
    [Serializable]
    public class PetDuplicate_FinishLevelResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        private int _duplicate_id;
        /// <summary>
        /// Tag 3, as in the StartLevel reply. It is null when the sender left it unset.
        /// </summary>
        private PetDuplicate_Info _info;
        private int _pet_exp;
        private int _pet_level;
        private int _pet_update_exp_time;
        private global::ProtoBuf.IExtension extensionObject;
        
        public PetDuplicate_FinishLevelResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"duplicate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duplicate_id
        {
            get { return _duplicate_id; }
            set { _duplicate_id = value; }
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PetDuplicate_Info info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// Tag 4. A zero is not sent, so a reply that carries no value here reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pet_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_exp
        {
            get { return _pet_exp; }
            set { _pet_exp = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pet_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_level
        {
            get { return _pet_level; }
            set { _pet_level = value; }
        }
        /// <summary>
        /// Stored as a 32-bit int like last_update_time in the shop messages, so it is limited to
        /// int range. Widening it to long keeps the wire format compatible for non-negative values,
        /// since both are plain varints.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pet_update_exp_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_update_exp_time
        {
            get { return _pet_update_exp_time; }
            set { _pet_update_exp_time = value; }
        }
    }
}
