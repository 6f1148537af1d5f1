/*
 * Defines protobuf-net message contracts for friend, general and grow-welfare requests and
 * responses. Each class is a plain data holder with no logic: callers or the serializer fill it,
 * and code reads it back through its properties. Every scalar marked IsRequired=false carries a
 * DefaultValueAttribute, so a value equal to that default is left off the wire, and a reader that
 * finds no such field keeps the field initializer's default, which is the same value. Repeated
 * fields are readonly lists that are never null and that deserialization appends to. Every class
 * keeps an extension object, so fields the contract does not declare survive a read and a rewrite.
 */
namespace message
{
  /// <summary>
  /// Pairs a required ret with an optional target_id. With ret 0 and target_id 0 the body is the
  /// two bytes 0x08 0x00: the required field is written even at its default, while the zero
  /// target_id is skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Friends_DelBlackListResponse")]
  public class Friends_DelBlackListResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty constructor; all state comes from the field initializers, and protobuf-net can call it
    /// to build the instance before it fills the members.
    /// </summary>
    public Friends_DelBlackListResponse() {}
    
    /// <summary>
    /// No initializer or DefaultValueAttribute here. IsRequired=true makes the serializer emit
    /// field 1 on every write, so a zero ret still costs a key byte and a value byte.
    /// </summary>
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// The int64 is written as a plain varint. A negative id takes ten bytes, because
    /// TwosComplement does not zigzag-encode.
    /// </summary>
    private long _target_id = default(long);
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// Store for unknown fields read off the wire. It stays null until GetExtensionObject is called
    /// with createIfMissing true, and Extensible then fills it through the ref.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the hook stays off the public surface. protobuf-net
    /// calls it while reading and writing to hold fields this contract does not declare.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single optional friend_id at field 1. An instance left at 0 serializes to an empty
  /// body, so on the wire 0 cannot be told apart from an id that was never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Friends_DelFriendRequest")]
  public class Friends_DelFriendRequest : global::ProtoBuf.IExtensible
  {
    public Friends_DelFriendRequest() {}
    
    private long _friend_id = default(long);
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the request, the id here sits at field 2, behind a required ret at field 1. Both field
  /// 1 values are varints, so request bytes parsed as this type would land the friend id in ret.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Friends_DelFriendResponse")]
  public class Friends_DelFriendResponse : global::ProtoBuf.IExtensible
  {
    public Friends_DelFriendResponse() {}
    
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private long _friend_id = default(long);
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape and field number as Friends_DelFriendRequest. Only the order of the attributes
  /// differs, and that has no effect on the contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Friends_GetFriendInfoRequest")]
  public class Friends_GetFriendInfoRequest : global::ProtoBuf.IExtensible
  {
    public Friends_GetFriendInfoRequest() {}
    
    private long _friend_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// ret is always written. info is a nested message at field 2, length-prefixed on the wire, and
  /// is skipped entirely when it is null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Friends_GetFriendInfoResponse")]
  public class Friends_GetFriendInfoResponse : global::ProtoBuf.IExtensible
  {
    public Friends_GetFriendInfoResponse() {}
    
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Starts null. A reader that meets field 2 creates the nested object, and a second field 2
    /// merges into the object already built rather than replacing it.
    /// </summary>
    private message.Common_PvpUserInfo _info = default(message.Common_PvpUserInfo);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public message.Common_PvpUserInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Element type for the equipment lists in both the change request and the change response. A
  /// pair with both values at 0 encodes as an empty nested message, the two bytes 0x12 0x00 inside
  /// the request's field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_EquipChangeInfo")]
  public class General_EquipChangeInfo : global::ProtoBuf.IExtensible
  {
    public General_EquipChangeInfo() {}
    
    /// <summary>
    /// equip_pos and equip_id are independent ints with no range checks here, so any int32 value,
    /// negatives included, passes through unchanged.
    /// </summary>
    private int _equip_pos = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="equip_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_pos
    {
      get { return _equip_pos; }
      set { _equip_pos = value; }
    }
    private int _equip_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a general_id plus any number of equip entries. An empty list writes nothing for field 2,
  /// and decoding that body gives back the same empty list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_ChangeEquipRequest")]
  public class General_ChangeEquipRequest : global::ProtoBuf.IExtensible
  {
    public General_ChangeEquipRequest() {}
    
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so protobuf-net fills it by calling Add on this instance's own
    /// list. Deserializing into an object that already holds entries appends to them rather than
    /// replacing them; clear the list first to reuse an instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<message.General_EquipChangeInfo> _equip_change_info = new global::System.Collections.Generic.List<message.General_EquipChangeInfo>();
    [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, Name="equip_change_info")]
    public global::System.Collections.Generic.List<message.General_EquipChangeInfo> equip_change_info
    {
      get { return _equip_change_info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Here ret is optional with default 0, unlike in the Friends responses. A 0 ret produces no
  /// bytes and a reader still ends up with 0, so the two encodings decode to the same value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_ChangeEquipResponse")]
  public class General_ChangeEquipResponse : global::ProtoBuf.IExtensible
  {
    public General_ChangeEquipResponse() {}
    
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    /// <summary>
    /// Field 3 is a list of the element type the request sends at field 2. Each entry is its own
    /// length-prefixed record with key 0x1A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<message.General_EquipChangeInfo> _cur_equip_info = new global::System.Collections.Generic.List<message.General_EquipChangeInfo>();
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, Name="cur_equip_info")]
    public global::System.Collections.Generic.List<message.General_EquipChangeInfo> cur_equip_info
    {
      get { return _cur_equip_info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Identifies what to sell by a list of ids only. The member is not packed, so each element of
  /// field 1 gets its own key: [5, 7] becomes 0x08 0x05 0x08 0x07.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_SellGeneralRequest")]
  public class General_SellGeneralRequest : global::ProtoBuf.IExtensible
  {
    public General_SellGeneralRequest() {}
    
    /// <summary>
    /// Duplicates are kept as sent; nothing here removes repeated ids or sorts the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _general_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="general_id")]
    public global::System.Collections.Generic.List<int> general_id
    {
      get { return _general_id; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the id list again at field 2 and adds left_slivercoins at field 3, after an optional
  /// ret at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_SellGeneralResponse")]
  public class General_SellGeneralResponse : global::ProtoBuf.IExtensible
  {
    public General_SellGeneralResponse() {}
    
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _general_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="general_id")]
    public global::System.Collections.Generic.List<int> general_id
    {
      get { return _general_id; }
    }
  
    /// <summary>
    /// An int32, so the value must fit in 2,147,483,647. A zero balance is omitted and reads back
    /// as 0.
    /// </summary>
    private int _left_slivercoins = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="left_slivercoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_slivercoins
    {
      get { return _left_slivercoins; }
      set { _left_slivercoins = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional ints and a repeated offering_id. op_type is an opaque int here, and nothing in
  /// this contract ties max_count to the length of offering_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_AddGeneralExpRequest")]
  public class General_AddGeneralExpRequest : global::ProtoBuf.IExtensible
  {
    public General_AddGeneralExpRequest() {}
    
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    /// <summary>
    /// General_AddGeneralExpResponse also carries an op_type, at the same field number 2.
    /// </summary>
    private int _op_type = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    /// <summary>
    /// A max_count of 0 looks the same on the wire as an unset one, so 0 cannot act as a separate
    /// request value.
    /// </summary>
    private int _max_count = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int max_count
    {
      get { return _max_count; }
      set { _max_count = value; }
    }
    /// <summary>
    /// Appends on read like the other repeated ints. An empty list sends no field 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _offering_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="offering_id")]
    public global::System.Collections.Generic.List<int> offering_id
    {
      get { return _offering_id; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four independent before-and-after ints at fields 1 to 4, each skipped when it is 0. For
  /// example, pre_level 0 with cur_level 3 and both exp values 0 encodes as just 0x10 0x03.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_ExpChange")]
  public class General_ExpChange : global::ProtoBuf.IExtensible
  {
    public General_ExpChange() {}
    
    private int _pre_level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pre_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pre_level
    {
      get { return _pre_level; }
      set { _pre_level = value; }
    }
    private int _cur_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_level
    {
      get { return _cur_level; }
      set { _cur_level = value; }
    }
    private int _pre_exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pre_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pre_exp
    {
      get { return _pre_exp; }
      set { _pre_exp = value; }
    }
    /// <summary>
    /// The exp values are int32. Under TwosComplement a negative value costs ten bytes plus its
    /// key.
    /// </summary>
    private int _cur_exp = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_exp
    {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fields 1 and 2 match General_LeftResources field for field. A CostInfo's bytes therefore parse
  /// as a LeftResources with left_count 0, and a LeftResources read as a CostInfo puts left_count
  /// into the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_CostInfo")]
  public class General_CostInfo : global::ProtoBuf.IExtensible
  {
    public General_CostInfo() {}
    
    private int _res_type = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="res_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_type
    {
      get { return _res_type; }
      set { _res_type = value; }
    }
    private int _res_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_id
    {
      get { return _res_id; }
      set { _res_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Adds left_count at field 3 to the res_type and res_id pair. This type is the element of
  /// left_res in the advance response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_LeftResources")]
  public class General_LeftResources : global::ProtoBuf.IExtensible
  {
    public General_LeftResources() {}
    
    private int _res_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="res_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int res_type
    {
      get { return _res_type; }
      set { _res_type = value; }
    }
    private int _res_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_id
    {
      get { return _res_id; }
      set { _res_id = value; }
    }
    private int _left_count = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_count
    {
      get { return _left_count; }
      set { _left_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Eight fields: ret, op_type and general_id, then four ints and the offering_id list at field 8.
  /// Every scalar here is optional, so a response that carries only ret 0 has an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_AddGeneralExpResponse")]
  public class General_AddGeneralExpResponse : global::ProtoBuf.IExtensible
  {
    public General_AddGeneralExpResponse() {}
    
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _op_type = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    private int _left_slivercoins = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="left_slivercoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_slivercoins
    {
      get { return _left_slivercoins; }
      set { _left_slivercoins = value; }
    }
    private int _left_gensouls = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="left_gensouls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_gensouls
    {
      get { return _left_gensouls; }
      set { _left_gensouls = value; }
    }
    /// <summary>
    /// cur_exp and cur_level are sent as two separate ints; nothing here keeps them consistent with
    /// each other.
    /// </summary>
    private int _cur_exp = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_exp
    {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }
    private int _cur_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_level
    {
      get { return _cur_level; }
      set { _cur_level = value; }
    }
    /// <summary>
    /// This list is field 8 here but field 4 in the request. The numbers differ, so a body written
    /// as one type does not fill this list when it is read as the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _offering_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(8, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="offering_id")]
    public global::System.Collections.Generic.List<int> offering_id
    {
      get { return _offering_id; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a general id and the current advance level, plus a list of General_CostInfo entries at
  /// field 3. Each entry is a nested message with key 0x1A.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_AdvanceGeneralRequest")]
  public class General_AdvanceGeneralRequest : global::ProtoBuf.IExtensible
  {
    public General_AdvanceGeneralRequest() {}
    
    private int _general_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    /// <summary>
    /// cur_adv_level is field 2 in the request. The response reports its levels at fields 3 and 4.
    /// </summary>
    private int _cur_adv_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cur_adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_adv_level
    {
      get { return _cur_adv_level; }
      set { _cur_adv_level = value; }
    }
    /// <summary>
    /// Each General_CostInfo holds only a type and an id, with no amount field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<message.General_CostInfo> _cost_infos = new global::System.Collections.Generic.List<message.General_CostInfo>();
    [global::ProtoBuf.ProtoMember(3, DataFormat = global::ProtoBuf.DataFormat.Default, Name="cost_infos")]
    public global::System.Collections.Generic.List<message.General_CostInfo> cost_infos
    {
      get { return _cost_infos; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reports the previous and current advance levels side by side, with left_slivercoins and a
  /// left_res list of General_LeftResources. Every scalar is optional with default 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="General_AdvancedGeneralResponse")]
  public class General_AdvancedGeneralResponse : global::ProtoBuf.IExtensible
  {
    public General_AdvancedGeneralResponse() {}
    
    private int _ret = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private int _general_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    private int _pre_adv_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pre_adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pre_adv_level
    {
      get { return _pre_adv_level; }
      set { _pre_adv_level = value; }
    }
    private int _cur_adv_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cur_adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cur_adv_level
    {
      get { return _cur_adv_level; }
      set { _cur_adv_level = value; }
    }
    private int _left_slivercoins = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="left_slivercoins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_slivercoins
    {
      get { return _left_slivercoins; }
      set { _left_slivercoins = value; }
    }
    /// <summary>
    /// Entries are not keyed by res_type and res_id: two entries with the same pair both survive a
    /// round trip, in the order they were added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<message.General_LeftResources> _left_res = new global::System.Collections.Generic.List<message.General_LeftResources>();
    [global::ProtoBuf.ProtoMember(6, DataFormat = global::ProtoBuf.DataFormat.Default, Name="left_res")]
    public global::System.Collections.Generic.List<message.General_LeftResources> left_res
    {
      get { return _left_res; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional int64 user_id. An id of 0 sends an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GrowWelfare_GetInfoRequest")]
  public class GrowWelfare_GetInfoRequest : global::ProtoBuf.IExtensible
  {
    public GrowWelfare_GetInfoRequest() {}
    
    private long _user_id = default(long);
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the same two data fields as GrowWelfare_Info but under different numbers: takens is 2
  /// and cur_buy_count is 3 here, against 2 and 1 there. A body of one type cannot be read as the
  /// other, so copying between them has to go field by field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GrowWelfare_GetInfoResponse")]
  public class GrowWelfare_GetInfoResponse : global::ProtoBuf.IExtensible
  {
    public GrowWelfare_GetInfoResponse() {}
    
    private int _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// takens is a repeated, unpacked int. With takens [1, 2] and cur_buy_count 4, the body after a
    /// zero ret (0x08 0x00) is 0x10 0x01 0x10 0x02 0x18 0x04.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _takens = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="takens")]
    public global::System.Collections.Generic.List<int> takens
    {
      get { return _takens; }
    }
  
    private int _cur_buy_count = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cur_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_buy_count
    {
      get { return _cur_buy_count; }
      set { _cur_buy_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a cur_buy_count and a takens list, without a ret field. cur_buy_count is field 1 and
  /// takens is field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GrowWelfare_Info")]
  public class GrowWelfare_Info : global::ProtoBuf.IExtensible
  {
    public GrowWelfare_Info() {}
    
    /// <summary>
    /// No explicit initializer, but an int field starts at 0, which matches the
    /// DefaultValueAttribute, so an untouched count is not written.
    /// </summary>
    private int _cur_buy_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cur_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cur_buy_count
    {
      get { return _cur_buy_count; }
      set { _cur_buy_count = value; }
    }
    /// <summary>
    /// Field 2, as in GrowWelfare_GetInfoResponse, so takens is the only member whose number lines
    /// up between the two types.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _takens = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="takens")]
    public global::System.Collections.Generic.List<int> takens
    {
      get { return _takens; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single optional int at field 1. Sending 0 yields an empty body, which on the wire looks the
  /// same as leaving it unset.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GrowWelfare_TakeRewardRequest")]
  public class GrowWelfare_TakeRewardRequest : global::ProtoBuf.IExtensible
  {
    public GrowWelfare_TakeRewardRequest() {}
    
    private int _reward_need_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="reward_need_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int reward_need_count
    {
      get { return _reward_need_count; }
      set { _reward_need_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
