/*
 * Declares protobuf-net message contracts: plain data holders whose public properties are bound to
 * numbered protobuf fields, so a protobuf-net serializer can turn them into and out of the
 * protobuf wire format. None of the classes has logic beyond storing values. The serializer reads
 * the attributes, writes each set field as a key plus payload, and on reading fills the backing
 * fields. User_UserInfo is the large aggregate and holds User_PackageEnlargeNum entries from this
 * file alongside other message types of the namespace. The buy request and response classes are
 * small independent messages, and nothing in them ties a request to a response, so that pairing is
 * left to whatever sends and handles them.
 */
namespace message
{
  /// <summary>
  /// The Name in ProtoContract fixes the message name protobuf-net uses in schemas, independent of
  /// the C# class name. Serializable separately lets .NET runtime serializers handle the type,
  /// which has nothing to do with the protobuf path.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_RewardInfo")]
  public class User_RewardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing field starts at 0, matching the DefaultValue below, so when a decoded message
    /// omits field 1 the property simply keeps this value.
    /// </summary>
    private int _reward_ins_id;
    /// <summary>
    /// Field number 1 is the wire identity. Renaming the property is harmless on the wire, but
    /// changing the number breaks compatibility with peers that use the old number. Because
    /// IsRequired is false and DefaultValue is 0, protobuf-net skips the field when it is 0, so a
    /// reader cannot tell an explicit 0 from an absent field. TwosComplement means a plain varint:
    /// 300 is written as key 0x08 followed by 0xAC 0x02, while any negative value such as -1 takes
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_ins_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_ins_id
    {
      get { return _reward_ins_id; }
      // The setter stores the value as given with no range check, so negative or out-of-range
      // values are accepted and serialized unchanged.
      set { _reward_ins_id = value; }
    }
    private int _reward_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }
    private int _reward_tem_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_tem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_tem_id
    {
      get { return _reward_tem_id; }
      set { _reward_tem_id = value; }
    }
    private int _reward_count;
    /// <summary>
    /// The same omission rule applies to all four fields. With every field at 0 and no unknown
    /// fields kept, the whole message encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_count
    {
      get { return _reward_count; }
      set { _reward_count = value; }
    }

    /// <summary>
    /// Holds fields whose numbers this class does not declare, captured during deserialization. It
    /// starts null and is only allocated when protobuf-net asks with createIfMissing set to true.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation. protobuf-net calls it while reading to stash unknown
    /// fields and while writing to emit them again, so data from a peer with a newer schema
    /// survives a read-then-write round trip. The field is passed by ref so the helper can create
    /// and store the buffer on first use, and it yields null when nothing was stored and
    /// createIfMissing is false.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Aggregate with 56 numbered fields mixing scalars, strings, nested messages and repeated lists.
  /// Numbers 1 to 56 are each used once with none skipped, so a new field needs 57 or higher unless
  /// an existing number is retired and never reused.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_UserInfo")]
  public class User_UserInfo : global::ProtoBuf.IExtensible
  {
    private long _user_id;
    /// <summary>
    /// This is the only required field in the class. protobuf-net writes it on every serialization
    /// even when it is 0, so user_id 0 still produces the two bytes 0x08 0x00, and there is no
    /// DefaultValue attribute because omission never applies. Being a long, a value such as
    /// 3000000000 encodes as a longer varint without truncation.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Starts as string.Empty so the property is non-null on a fresh instance and after decoding a
    /// message without field 2. The DefaultValue of "" means an empty name is not written.
    /// Non-empty strings go on the wire length-prefixed as UTF-8.
    /// </summary>
    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _energy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private int _endurance;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endurance
    {
      get { return _endurance; }
      set { _endurance = value; }
    }
    private int _gain_energy_time_left;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gain_energy_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gain_energy_time_left
    {
      get { return _gain_energy_time_left; }
      set { _gain_energy_time_left = value; }
    }
    /// <summary>
    /// The attribute's Name string sets only the schema field name. Changing the spelling of the
    /// property or of that string changes nothing in the binary form, since readers match number 6,
    /// but it would change any schema exported from these attributes.
    /// </summary>
    private int _gain_redurance_time_left;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gain_redurance_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gain_redurance_time_left
    {
      get { return _gain_redurance_time_left; }
      set { _gain_redurance_time_left = value; }
    }
    /// <summary>
    /// Repeated ints are exposed through a getter only over a readonly list. Callers can add,
    /// remove or Clear items but cannot swap in another list, and the property is never null.
    /// IsPacked is not set, so each element is written as its own key plus varint: three entries of
    /// 10 cost six bytes. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _package_capacity = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"package_capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> package_capacity
    {
      get { return _package_capacity; }
    }
  

    /// <summary>
    /// Each card is written as a length-delimited sub-message under field 8. When protobuf-net
    /// deserializes into an existing instance, such as in a merge, decoded cards are appended to
    /// what the list already holds. Reusing an instance for a second decode therefore needs a Clear
    /// first to avoid duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::message.User_GeneralCard> _cards = new global::System.Collections.Generic.List<global::message.User_GeneralCard>();
    [global::ProtoBuf.ProtoMember(8, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.User_GeneralCard> cards
    {
      get { return _cards; }
    }
  

    /// <summary>
    /// formation and partner_info (field 33) share the element type User_GeneralLocInfo but are
    /// separate lists. Each is serialized under its own number, and an element appears in both only
    /// if it was added to both.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::message.User_GeneralLocInfo> _formation = new global::System.Collections.Generic.List<global::message.User_GeneralLocInfo>();
    [global::ProtoBuf.ProtoMember(9, Name=@"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.User_GeneralLocInfo> formation
    {
      get { return _formation; }
    }
  
    private int _silver;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int silver
    {
      get { return _silver; }
      set { _silver = value; }
    }
    private int _gold;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _vip_exp;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip_exp
    {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }
    private int _experience;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int experience
    {
      get { return _experience; }
      set { _experience = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _vip_level;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    private int _energy_buy_times;
    /// <summary>
    /// From field 16 on, the key no longer fits in one byte. Field 16 with the varint wire type
    /// gives key 16*8+0 = 128, written as 0x80 0x01, so each of these later scalar fields costs at
    /// least three bytes when non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"energy_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int energy_buy_times
    {
      get { return _energy_buy_times; }
      set { _energy_buy_times = value; }
    }
    private int _end_buy_times;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"end_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_buy_times
    {
      get { return _end_buy_times; }
      set { _end_buy_times = value; }
    }
    private int _silver_buy_times;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"silver_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int silver_buy_times
    {
      get { return _silver_buy_times; }
      set { _silver_buy_times = value; }
    }
    private int _general_souls;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"general_souls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int general_souls
    {
      get { return _general_souls; }
      set { _general_souls = value; }
    }
    /// <summary>
    /// This and the following repeated message fields keep the same rules as cards: the list is
    /// never null, elements are length-delimited, and decoding into a used instance appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::message.Equip_OneEquip> _equips = new global::System.Collections.Generic.List<global::message.Equip_OneEquip>();
    [global::ProtoBuf.ProtoMember(20, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Equip_OneEquip> equips
    {
      get { return _equips; }
    }


    private readonly global::System.Collections.Generic.List<global::message.Item_OneItem> _items = new global::System.Collections.Generic.List<global::message.Item_OneItem>();
    [global::ProtoBuf.ProtoMember(21, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Item_OneItem> items
    {
      get { return _items; }
    }
  
    private int _main_id;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"main_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int main_id
    {
      get { return _main_id; }
      set { _main_id = value; }
    }
    private readonly global::System.Collections.Generic.List<global::message.Treasure_OneTreasure> _treasures = new global::System.Collections.Generic.List<global::message.Treasure_OneTreasure>();
    [global::ProtoBuf.ProtoMember(23, Name=@"treasures", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Treasure_OneTreasure> treasures
    {
      get { return _treasures; }
    }
  

    private readonly global::System.Collections.Generic.List<global::message.FightSpirit_OneSpirit> _spirits = new global::System.Collections.Generic.List<global::message.FightSpirit_OneSpirit>();
    [global::ProtoBuf.ProtoMember(24, Name=@"spirits", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.FightSpirit_OneSpirit> spirits
    {
      get { return _spirits; }
    }
  
    private int _last_pass_cata_id;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"last_pass_cata_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_pass_cata_id
    {
      get { return _last_pass_cata_id; }
      set { _last_pass_cata_id = value; }
    }
    private int _owned_star;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"owned_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int owned_star
    {
      get { return _owned_star; }
      set { _owned_star = value; }
    }
    private readonly global::System.Collections.Generic.List<global::message.MagicWeapon_OneMagicWeapon> _magic_weapons = new global::System.Collections.Generic.List<global::message.MagicWeapon_OneMagicWeapon>();
    [global::ProtoBuf.ProtoMember(27, Name=@"magic_weapons", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.MagicWeapon_OneMagicWeapon> magic_weapons
    {
      get { return _magic_weapons; }
    }
  

    private readonly global::System.Collections.Generic.List<global::message.FamousGenerals_Info> _famous_generals_info = new global::System.Collections.Generic.List<global::message.FamousGenerals_Info>();
    [global::ProtoBuf.ProtoMember(28, Name=@"famous_generals_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.FamousGenerals_Info> famous_generals_info
    {
      get { return _famous_generals_info; }
    }
  

    private readonly global::System.Collections.Generic.List<int> _famous_generals_ach_ids = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Unpacked repeated int like package_capacity. Element order is preserved on the wire, and
    /// duplicate ids stay as separate entries because a List does not deduplicate.
    /// </summary>
    [global::ProtoBuf.ProtoMember(29, Name=@"famous_generals_ach_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> famous_generals_ach_ids
    {
      get { return _famous_generals_ach_ids; }
    }
  
    private int _last_upgrade_famous_gen_id;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"last_upgrade_famous_gen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_upgrade_famous_gen_id
    {
      get { return _last_upgrade_famous_gen_id; }
      set { _last_upgrade_famous_gen_id = value; }
    }
    /// <summary>
    /// Elements are User_PackageEnlargeNum, declared below. The mixed-case Name "package_Inc_info"
    /// matters only to name-based schema tooling, while the binary form depends on number 31 alone.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::message.User_PackageEnlargeNum> _package_Inc_info = new global::System.Collections.Generic.List<global::message.User_PackageEnlargeNum>();
    [global::ProtoBuf.ProtoMember(31, Name=@"package_Inc_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.User_PackageEnlargeNum> package_Inc_info
    {
      get { return _package_Inc_info; }
    }
  
    private int _endurance_limit;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"endurance_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endurance_limit
    {
      get { return _endurance_limit; }
      set { _endurance_limit = value; }
    }
    private readonly global::System.Collections.Generic.List<global::message.User_GeneralLocInfo> _partner_info = new global::System.Collections.Generic.List<global::message.User_GeneralLocInfo>();
    [global::ProtoBuf.ProtoMember(33, Name=@"partner_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.User_GeneralLocInfo> partner_info
    {
      get { return _partner_info; }
    }
  
    private int _decomposed_soul;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"decomposed_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int decomposed_soul
    {
      get { return _decomposed_soul; }
      set { _decomposed_soul = value; }
    }
    private int _honor;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honor
    {
      get { return _honor; }
      set { _honor = value; }
    }
    private int _get_spirit_level;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"get_spirit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int get_spirit_level
    {
      get { return _get_spirit_level; }
      set { _get_spirit_level = value; }
    }
    private int _avoid_time;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"avoid_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avoid_time
    {
      get { return _avoid_time; }
      set { _avoid_time = value; }
    }
    private readonly global::System.Collections.Generic.List<global::message.Pet_OnePet> _pets = new global::System.Collections.Generic.List<global::message.Pet_OnePet>();
    [global::ProtoBuf.ProtoMember(38, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Pet_OnePet> pets
    {
      get { return _pets; }
    }
  

    private readonly global::System.Collections.Generic.List<global::message.Pet_RoomInfo> _nests = new global::System.Collections.Generic.List<global::message.Pet_RoomInfo>();
    [global::ProtoBuf.ProtoMember(39, Name=@"nests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Pet_RoomInfo> nests
    {
      get { return _nests; }
    }
  
    private int _pet_in_formation;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"pet_in_formation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_in_formation
    {
      get { return _pet_in_formation; }
      set { _pet_in_formation = value; }
    }
    /// <summary>
    /// Nested message that defaults to null. When it is null nothing is written for field 41, and
    /// after decoding it stays null unless the peer sent the field, so readers must null-check it.
    /// When decoding into an instance that already holds a notice, protobuf-net fills that existing
    /// object rather than replacing it.
    /// </summary>
    private global::message.Common_NewNotice _notice = null;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::message.Common_NewNotice notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private int _server_time;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int server_time
    {
      get { return _server_time; }
      set { _server_time = value; }
    }
    private int _guide;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"guide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guide
    {
      get { return _guide; }
      set { _guide = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _taken_levels = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Another unpacked repeated int. With no entries nothing is written, so an empty list and an
    /// absent field decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(44, Name=@"taken_levels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> taken_levels
    {
      get { return _taken_levels; }
    }
  
    /// <summary>
    /// As with name and guild_name, an empty string is omitted, so on the receiving side empty and
    /// absent cannot be told apart.
    /// </summary>
    private string _chat_server = string.Empty;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"chat_server", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string chat_server
    {
      get { return _chat_server; }
      set { _chat_server = value; }
    }
    private int _push_version;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"push_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int push_version
    {
      get { return _push_version; }
      set { _push_version = value; }
    }
    private int _last_eat_time;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"last_eat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_eat_time
    {
      get { return _last_eat_time; }
      set { _last_eat_time = value; }
    }
    private int _grow_plan;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"grow_plan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grow_plan
    {
      get { return _grow_plan; }
      set { _grow_plan = value; }
    }
    /// <summary>
    /// Same repeated-int rules as taken_levels. The order the sender added values is the order a
    /// reader receives them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _plan_info = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(49, Name=@"plan_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> plan_info
    {
      get { return _plan_info; }
    }
  
    private int _guild_id;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    private int _guild_pos;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"guild_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guild_pos
    {
      get { return _guild_pos; }
      set { _guild_pos = value; }
    }
    private string _guild_name = string.Empty;
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    /// <summary>
    /// Same null handling as notice: omitted when null, left null after a decode without field 53,
    /// and merged into an existing object when one is present.
    /// </summary>
    private global::message.Couple_Info _couple = null;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"couple", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::message.Couple_Info couple
    {
      get { return _couple; }
      set { _couple = value; }
    }
    private int _god_soul;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"god_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int god_soul
    {
      get { return _god_soul; }
      set { _god_soul = value; }
    }
    private readonly global::System.Collections.Generic.List<global::message.Common_OneAwakeEquip> _awake_equips = new global::System.Collections.Generic.List<global::message.Common_OneAwakeEquip>();
    [global::ProtoBuf.ProtoMember(55, Name=@"awake_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::message.Common_OneAwakeEquip> awake_equips
    {
      get { return _awake_equips; }
    }
  
    private int _time_zone_offset;
    /// <summary>
    /// Stored as a plain two's-complement varint, so a negative value such as -3600 still
    /// round-trips exactly but takes ten bytes, while values from 0 to 127 take one. At number 56
    /// the key itself is two bytes (56*8 = 448).
    /// </summary>
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"time_zone_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time_zone_offset
    {
      get { return _time_zone_offset; }
      set { _time_zone_offset = value; }
    }

    /// <summary>
    /// An unknown-field store like the one in User_RewardInfo. It belongs to each instance, so
    /// fields preserved on one decoded object never carry over to another.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Element type of User_UserInfo.package_Inc_info in this file. Both fields are omitted when 0,
    /// so an entry with type 0 and enlarge_num 0 still counts as a list element but is sent as a
    /// zero-length sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_PackageEnlargeNum")]
    public class User_PackageEnlargeNum : global::ProtoBuf.IExtensible
    {
    
        private int _type;
        /// <summary>
        /// type and enlarge_num are independent ints. The list may hold several entries with the
        /// same type, and nothing here merges or checks them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _enlarge_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enlarge_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int enlarge_num
        {
            get { return _enlarge_num; }
            set { _enlarge_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying a single count. When num is 0 the encoded message is empty, and decoding
    /// empty bytes yields num 0, so an explicit 0 and an empty body are indistinguishable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_BuyEnergyUseRequest")]
    public class User_BuyEnergyUseRequest : global::ProtoBuf.IExtensible
    {
    
        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Response whose only required field is result. The other four default to 0 and are omitted at
    /// 0, so a response with only result set encodes to just the result key and value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_BuyEnergyUseResponse")]
    public class User_BuyEnergyUseResponse : global::ProtoBuf.IExtensible
    {
    
        private int _result;
        /// <summary>
        /// Required, so it is written even when 0: result 0 encodes as 0x08 0x00, which makes two
        /// bytes the smallest possible encoding of this response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private int _total_energy;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_energy
        {
            get { return _total_energy; }
            set { _total_energy = value; }
        }
        private int _gain_energy_time_left;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gain_energy_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gain_energy_time_left
        {
            get { return _gain_energy_time_left; }
            set { _gain_energy_time_left = value; }
        }
        private int _remain_times;
        /// <summary>
        /// remain_times is omitted at 0 like the other optional fields, so a receiver sees 0
        /// whether the sender set 0 or left it unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remain_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remain_times
        {
            get { return _remain_times; }
            set { _remain_times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape and field number as User_BuyEnergyUseRequest, so the bytes of one decode cleanly
    /// as the other. The payload carries no type marker, and the receiver must know from outside
    /// which type to decode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_BuyEnduranceUseRequest")]
    public class User_BuyEnduranceUseRequest : global::ProtoBuf.IExtensible
    {
    
        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Matches User_BuyEnergyUseResponse number for number and type for type, differing only in the
    /// names of fields 3 and 4. The two responses are therefore interchangeable on the wire, and
    /// only the expected type decides how a payload is read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_BuyEnduranceUseResponse")]
    public class User_BuyEnduranceUseResponse : global::ProtoBuf.IExtensible
    {
    
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private int _total_endurance;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_endurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_endurance
        {
            get { return _total_endurance; }
            set { _total_endurance = value; }
        }
        private int _gain_redurance_time_left;
        /// <summary>
        /// Number 4 and the int type are what a decoder relies on here. The attribute Name affects
        /// only schema output, and changing the number would break peers still using 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gain_redurance_time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gain_redurance_time_left
        {
            get { return _gain_redurance_time_left; }
            set { _gain_redurance_time_left = value; }
        }
        private int _remain_times;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"remain_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remain_times
        {
            get { return _remain_times; }
            set { _remain_times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A third single-field request with num as field 1. It is wire-identical to the energy and
    /// endurance requests: num 5 is the bytes 0x08 0x05 in all three.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User_BuySilverUseRequest")]
    public class User_BuySilverUseRequest : global::ProtoBuf.IExtensible
    {
    
        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// If a sender adds another field to this message, such as number 2, this class keeps it
        /// here after decoding and writes it back out if the same instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
