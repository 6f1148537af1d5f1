/*
 * Declares protobuf-net message contracts: a broad notice snapshot (Common_NewNotice), small
 * records for partners, couples and awake equipment, and request/response pairs for adding couple
 * experience singly or in bulk, upgrading, fetching score info and visiting. None of the classes
 * holds logic beyond plain field-backed properties; the serializer reads the ProtoContract and
 * ProtoMember attributes to map each property to a numeric tag, and that tag alone identifies the
 * field on the wire. Optional scalars start at zero and are omitted when still zero, so a missing
 * field and a zero read back the same. Each class also keeps its own extension slot so that fields
 * it does not declare survive a read-then-write round trip.
 */
#pragma warning disable 1591

namespace message {
  /// <summary>
  /// Flat snapshot with one int per feature, two nested messages and several repeated lists, tagged
  /// 1 through 25. Tags 1 to 15 fit in a one-byte field key, but tags 16 to 25 need two bytes, so
  /// each of those set fields costs at least one extra byte on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Common_NewNotice")]
  public class Common_NewNotice : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The serializer builds instances through this public parameterless constructor and then
    /// assigns each member it reads, so any field initializer below runs before decoding starts.
    /// </summary>
    public Common_NewNotice() {}
    
    /// <summary>
    /// Starting at default(int), which is 0, matches the DefaultValue below, so a freshly
    /// constructed object and one decoded from a stream that lacked tag 1 hold the same value.
    /// </summary>
    private int _reward_center = default(int);
    /// <summary>
    /// With IsRequired false and a default of 0, a value of 0 produces no bytes at all, while 1 is
    /// written as key 0x08 (tag 1, varint) followed by 0x01, two bytes in total. TwosComplement
    /// means a plain varint, so a negative value such as -1 is sign-extended and takes ten payload
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_center", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int reward_center
    {
      get { return _reward_center; }
      set { _reward_center = value; }
    }
    /// <summary>
    /// A nested message reference that starts as null; a null value is not written, and if tag 2 is
    /// absent from the input the property stays null, so readers must check it before touching its
    /// members.
    /// </summary>
    private Common_SignNotice _sign = default(Common_SignNotice);
    /// <summary>
    /// DataFormat.Default on a class-typed member writes it as a length-prefixed embedded message,
    /// with key (2 &lt;&lt; 3) | 2 = 0x12 followed by the byte length and then the inner fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(Common_SignNotice))]
    public Common_SignNotice sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private int _new_mail = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"new_mail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int new_mail
    {
      get { return _new_mail; }
      set { _new_mail = value; }
    }
    private int _eat_peach = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"eat_peach", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int eat_peach
    {
      get { return _eat_peach; }
      set { _eat_peach = value; }
    }
    private int _daily_task = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"daily_task", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int daily_task
    {
      get { return _daily_task; }
      set { _daily_task = value; }
    }
    /// <summary>
    /// Same handling as sign at tag 6: absent on the wire means null here, and a null reference is
    /// simply skipped when writing.
    /// </summary>
    private Common_OnlineReward _online_reward = default(Common_OnlineReward);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"online_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(Common_OnlineReward))]
    public Common_OnlineReward online_reward
    {
      get { return _online_reward; }
      set { _online_reward = value; }
    }
    private int _free_refresh_general = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"free_refresh_general", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int free_refresh_general
    {
      get { return _free_refresh_general; }
      set { _free_refresh_general = value; }
    }
    private int _open_server_status = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_server_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int open_server_status
    {
      get { return _open_server_status; }
      set { _open_server_status = value; }
    }
    private int _friend_endurance = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"friend_endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int friend_endurance
    {
      get { return _friend_endurance; }
      set { _friend_endurance = value; }
    }
    private int _vip_welfare = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vip_welfare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_welfare
    {
      get { return _vip_welfare; }
      set { _vip_welfare = value; }
    }
    private int _vip_box = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"vip_box", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_box
    {
      get { return _vip_box; }
      set { _vip_box = value; }
    }
    private int _month_card = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"month_card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int month_card
    {
      get { return _month_card; }
      set { _month_card = value; }
    }
    /// <summary>
    /// The list is created once and the property has no setter, so the serializer appends decoded
    /// items to this same instance. Deserializing into an object that already holds items therefore
    /// adds to them instead of replacing them, and callers change the contents in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _welfare_login = new global::System.Collections.Generic.List<Common_ActStatus>();
    /// <summary>
    /// A repeated member carries no IsRequired or DefaultValue. Each element is written as its own
    /// tag-13 embedded message in list order, and an empty list writes nothing, so an empty list
    /// and an absent field decode identically.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, Name=@"welfare_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> welfare_login
    {
      get { return _welfare_login; }
    }
  
    /// <summary>
    /// Same repeated layout as welfare_login under tag 14; items keep their order, and decoding
    /// appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _welfare_charge = new global::System.Collections.Generic.List<Common_ActStatus>();
    [global::ProtoBuf.ProtoMember(14, Name=@"welfare_charge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> welfare_charge
    {
      get { return _welfare_charge; }
    }
  
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _welfare_consume = new global::System.Collections.Generic.List<Common_ActStatus>();
    [global::ProtoBuf.ProtoMember(15, Name=@"welfare_consume", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> welfare_consume
    {
      get { return _welfare_consume; }
    }
  
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _welfare_quest = new global::System.Collections.Generic.List<Common_ActStatus>();
    /// <summary>
    /// From tag 16 upward the key needs two varint bytes: (16 &lt;&lt; 3) | 2 = 130 encodes as 0x82
    /// 0x01, so every element of this list pays two key bytes plus its length prefix.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"welfare_quest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> welfare_quest
    {
      get { return _welfare_quest; }
    }
  
    /// <summary>
    /// Tag 17 is a varint field with key (17 &lt;&lt; 3) | 0 = 136, written as 0x88 0x01, so a
    /// value of 1 costs three bytes, and 0 is omitted like the fields above.
    /// </summary>
    private int _fans_activity_close = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"fans_activity_close", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int fans_activity_close
    {
      get { return _fans_activity_close; }
      set { _fans_activity_close = value; }
    }
    private int _take_quater_reward = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"take_quater_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int take_quater_reward
    {
      get { return _take_quater_reward; }
      set { _take_quater_reward = value; }
    }
    /// <summary>
    /// Repeated list at tag 19 between scalar fields; declaration order does not matter to the
    /// serializer, only the tag number, so moving this block would not change the encoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _charge_reward = new global::System.Collections.Generic.List<Common_ActStatus>();
    [global::ProtoBuf.ProtoMember(19, Name=@"charge_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> charge_reward
    {
      get { return _charge_reward; }
    }
  
    /// <summary>
    /// Worked cost: key (20 &lt;&lt; 3) | 0 = 160 becomes 0xA0 0x01, so limit_refresh = 1 takes
    /// three bytes, and limit_refresh = 0 takes none.
    /// </summary>
    private int _limit_refresh = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"limit_refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int limit_refresh
    {
      get { return _limit_refresh; }
      set { _limit_refresh = value; }
    }
    private int _arena_double = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"arena_double", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int arena_double
    {
      get { return _arena_double; }
      set { _arena_double = value; }
    }
    private int _magic_double = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"magic_double", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int magic_double
    {
      get { return _magic_double; }
      set { _magic_double = value; }
    }
    private int _half_shop = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"half_shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int half_shop
    {
      get { return _half_shop; }
      set { _half_shop = value; }
    }
    private int _grow_welfare = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"grow_welfare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int grow_welfare
    {
      get { return _grow_welfare; }
      set { _grow_welfare = value; }
    }
    /// <summary>
    /// The highest tag in this message is 25; a new member needs a tag not yet used here, because
    /// reusing one would make existing data decode into the wrong property.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Common_ActStatus> _accu_charge = new global::System.Collections.Generic.List<Common_ActStatus>();
    [global::ProtoBuf.ProtoMember(25, Name=@"accu_charge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_ActStatus> accu_charge
    {
      get { return _accu_charge; }
    }
  
    /// <summary>
    /// Stays null until the serializer or a caller asks for extension storage with createIfMissing
    /// true. Afterwards it holds the raw fields whose tags this class does not declare, and those
    /// are written back out when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, reachable only through an IExtensible reference. It
    /// hands the field to Extensible.GetExtensionObject by ref so that storage can be created
    /// lazily: with false it returns what exists, or null, and with true it allocates on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four optional ints with tags 1 to 4; when all four are zero the message serializes to zero
  /// bytes and still decodes to a valid object with every field at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Common_PartnerInfo")]
  public class Common_PartnerInfo : global::ProtoBuf.IExtensible
  {
    public Common_PartnerInfo() {}
    
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    private int _adv_level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int adv_level
    {
      get { return _adv_level; }
      set { _adv_level = value; }
    }
    private int _location = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int location
    {
      get { return _location; }
      set { _location = value; }
    }
    /// <summary>
    /// Tag numbers are scoped to each message, so template_id at tag 4 here is unrelated on the
    /// wire to the template_id at tag 1 in Common_CoupleInfo; copying raw bytes between the two
    /// types would misplace it.
    /// </summary>
    private int _template_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int template_id
    {
      get { return _template_id; }
      set { _template_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional ints with tags 1 to 3, each omitted when zero; a record with level 5 and the
  /// other fields 0 encodes as just 0x10 0x05.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Common_CoupleInfo")]
  public class Common_CoupleInfo : global::ProtoBuf.IExtensible
  {
    public Common_CoupleInfo() {}
    
    private int _template_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int template_id
    {
      get { return _template_id; }
      set { _template_id = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _has_train_count = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"has_train_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int has_train_count
    {
      get { return _has_train_count; }
      set { _has_train_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An id and count pair; both values are optional, so equip_num = 0 is not sent and a reader gets
  /// 0 back by default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Common_OneAwakeEquip")]
  public class Common_OneAwakeEquip : global::ProtoBuf.IExtensible
  {
    public Common_OneAwakeEquip() {}
    
    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private int _equip_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int equip_num
    {
      get { return _equip_num; }
      set { _equip_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Four optional ints with tags 1 to 4; exp and add_exp_count here line up by name with
    /// couple_exp and add_exp_count in the add-exp responses, but they use different tags there, so
    /// the messages are not byte-compatible.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_Info")]
  public class Couple_Info : global::ProtoBuf.IExtensible
  {
    public Couple_Info() {}
    
    private int _couple_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"couple_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int couple_id
    {
      get { return _couple_id; }
      set { _couple_id = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _add_exp_count = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"add_exp_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int add_exp_count
    {
      get { return _add_exp_count; }
      set { _add_exp_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both members are optional ints, so a request with both at 0 is an empty message of zero bytes
  /// and is still valid to send and to decode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_AddExpRequest")]
  public class Couple_AddExpRequest : global::ProtoBuf.IExtensible
  {
    public Couple_AddExpRequest() {}
    
    private int _consume_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consume_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_type
    {
      get { return _consume_type; }
      set { _consume_type = value; }
    }
    /// <summary>
    /// The field is matched on the wire only by tag 2; the Name string and property name do not
    /// take part in binary encoding, so renaming the property keeps existing data readable, while
    /// changing the tag number does not.
    /// </summary>
    private int _comsume_item_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"comsume_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int comsume_item_id
    {
      get { return _comsume_item_id; }
      set { _comsume_item_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tag 1 is required and tags 2 to 8 are optional ints, so the smallest possible encoding is the
  /// ret field alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_AddExpResponse")]
  public class Couple_AddExpResponse : global::ProtoBuf.IExtensible
  {
    public Couple_AddExpResponse() {}
    
    /// <summary>
    /// No initializer and no DefaultValue here, unlike the optional members; with IsRequired true
    /// the serializer writes ret even when it is 0, as 0x08 0x00, and rejects input that lacks tag
    /// 1 instead of defaulting it.
    /// </summary>
    private int _ret;
    /// <summary>
    /// A negative ret is sign-extended as a TwosComplement varint, so -1 takes ten payload bytes
    /// plus the key byte, eleven in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _consume_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consume_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_type
    {
      get { return _consume_type; }
      set { _consume_type = value; }
    }
    private int _left_gold = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_gold
    {
      get { return _left_gold; }
      set { _left_gold = value; }
    }
    /// <summary>
    /// consume_item_id sits at tag 4 in this response but at tag 2 in Couple_AddExpRequest, so
    /// request and response bytes cannot be read as each other even though several names match.
    /// </summary>
    private int _consume_item_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"consume_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_item_id
    {
      get { return _consume_item_id; }
      set { _consume_item_id = value; }
    }
    /// <summary>
    /// Optional, so a count of 0 is not written and the reader sees 0 from the field initializer.
    /// </summary>
    private int _left_item_count = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_item_count
    {
      get { return _left_item_count; }
      set { _left_item_count = value; }
    }
    private int _couple_level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"couple_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int couple_level
    {
      get { return _couple_level; }
      set { _couple_level = value; }
    }
    private int _couple_exp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"couple_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int couple_exp
    {
      get { return _couple_exp; }
      set { _couple_exp = value; }
    }
    /// <summary>
    /// Tag 8 is still below 16, so its key is the single byte (8 &lt;&lt; 3) | 0 = 0x40.
    /// </summary>
    private int _add_exp_count = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"add_exp_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int add_exp_count
    {
      get { return _add_exp_count; }
      set { _add_exp_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same tags and types as Couple_AddExpRequest (consume_type at 1, consume_item_id at 2), so
  /// bytes produced by either class decode into the other with the same values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_MultiAddExpRequest")]
  public class Couple_MultiAddExpRequest : global::ProtoBuf.IExtensible {
    public Couple_MultiAddExpRequest() {}
    
    private int _consume_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consume_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_type {
      get { return _consume_type; }
      set { _consume_type = value; }
    }

    private int _consume_item_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consume_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_item_id {
      get { return _consume_item_id; }
      set { _consume_item_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tags 1 to 8 have the same numbers, types and required flags as Couple_AddExpResponse, so the
  /// two encodings are interchangeable; ret at tag 1 is written even when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_MultiAddExpResponse")]
  public class Couple_MultiAddExpResponse : global::ProtoBuf.IExtensible {
    public Couple_MultiAddExpResponse() {}
    
    /// <summary>
    /// As in the single add-exp response, this field takes its value only from assignment or from
    /// tag 1 on decode, and the serializer insists that tag 1 is present.
    /// </summary>
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    private int _consume_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consume_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_type {
      get { return _consume_type; }
      set { _consume_type = value; }
    }

    private int _left_gold = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_gold {
      get { return _left_gold; }
      set { _left_gold = value; }
    }

    private int _consume_item_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"consume_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int consume_item_id {
      get { return _consume_item_id; }
      set { _consume_item_id = value; }
    }

    private int _left_item_count = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int left_item_count {
      get { return _left_item_count; }
      set { _left_item_count = value; }
    }

    private int _couple_level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"couple_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int couple_level {
      get { return _couple_level; }
      set { _couple_level = value; }
    }

    private int _couple_exp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"couple_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int couple_exp {
      get { return _couple_exp; }
      set { _couple_exp = value; }
    }

    private int _add_exp_count = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"add_exp_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int add_exp_count {
      get { return _add_exp_count; }
      set { _add_exp_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single optional int; upgrade_item_id = 0 yields an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_UpgradeRequest")]
  public class Couple_UpgradeRequest : global::ProtoBuf.IExtensible {
    public Couple_UpgradeRequest() {}
    
    private int _upgrade_item_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"upgrade_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int upgrade_item_id {
      get { return _upgrade_item_id; }
      set { _upgrade_item_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// ret at tag 1 is required, and the remaining three ints are optional; upgrade_item_id shares
  /// tag 1 with the request's field only by name, since here it sits at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_UpgradeResponse")]
  public class Couple_UpgradeResponse : global::ProtoBuf.IExtensible {
    public Couple_UpgradeResponse() {}
    
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    private int _upgrade_item_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"upgrade_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int upgrade_item_id {
      get { return _upgrade_item_id; }
      set { _upgrade_item_id = value; }
    }

    /// <summary>
    /// Omitted when 0, so a reader cannot tell an explicit zero count from an unset one.
    /// </summary>
    private int _upgrade_item_count = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"upgrade_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int upgrade_item_count {
      get { return _upgrade_item_count; }
      set { _upgrade_item_count = value; }
    }

    /// <summary>
    /// Optional as well; 0 is what a reader sees both when the sender set 0 and when the field was
    /// left out.
    /// </summary>
    private int _new_couple_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"new_couple_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int new_couple_id {
      get { return _new_couple_id; }
      set { _new_couple_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The only member is a 64-bit id written as a plain varint; 0 is omitted, 2^40 takes six bytes
  /// (41 significant bits in 7-bit groups), and any negative value takes ten.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_GetScoreInfoRequest")]
  public class Couple_GetScoreInfoRequest : global::ProtoBuf.IExtensible {
    public Couple_GetScoreInfoRequest() {}
    
    /// <summary>
    /// default(long) is 0, so an unset user_id and an explicit 0 encode identically as nothing.
    /// </summary>
    private long _user_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long user_id {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ret is required at tag 1; score, has_visit and has_charge are optional ints omitted when 0, so
  /// a response that carries only ret = 0 is two bytes long.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_GetScoreInfoResponse")]
  public class Couple_GetScoreInfoResponse : global::ProtoBuf.IExtensible {
    public Couple_GetScoreInfoResponse() {}
    
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret {
      get { return _ret; }
      set { _ret = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Treated as a plain int on the wire, not a bool: any value is accepted, and only 0 is left
    /// out of the encoding.
    /// </summary>
    private int _has_visit = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"has_visit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int has_visit {
      get { return _has_visit; }
      set { _has_visit = value; }
    }

    private int _has_charge = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"has_charge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int has_charge {
      get { return _has_charge; }
      set { _has_charge = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single long at tag 1 as Couple_GetScoreInfoRequest, so the two request types produce
  /// identical bytes for the same user_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Couple_VisitRequest")]
  public class Couple_VisitRequest : global::ProtoBuf.IExtensible {
    public Couple_VisitRequest() {}
    
    private long _user_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long user_id {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Same lazily created extension slot as in the other classes; unknown tags read into a
    /// Couple_VisitRequest are kept here and written back on re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#pragma warning restore 1591
