/*
 * Declares protobuf-net message contracts for match and monster data. Each class keeps private
 * backing fields behind properties tagged with ProtoMember numbers, so ProtoBuf.Serializer can
 * turn an instance into protocol-buffer bytes and back. The classes hold no logic and link up only
 * by reference. Match_Result holds Match_Result_Round_player and Match_Round_Result lists, which
 * hold Match_Result_player and Match_Fight_Result entries. Monster_getMonsterInfoResponse holds
 * Monster_lastKillInfo and Monster_participateInfo. Every class implements IExtensible, so fields
 * with unknown tags survive a read followed by a write, and only the tag numbers, not names or
 * declaration order, fix the wire format shared with the peer.
 */
namespace message
{
  /// <summary>
  /// The contract Name is the message name protobuf-net uses when it writes a .proto schema for
  /// this type; the binary encoding carries only tag numbers, so renaming the class or this Name
  /// leaves the bytes unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_PVP_Player_Info")]
  public class Match_PVP_Player_Info : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The parameterless constructor lets protobuf-net create an empty instance before filling it
    /// from the stream; fields absent from the stream keep the initial values given in their
    /// declarations below.
    /// </summary>
    public Match_PVP_Player_Info() {}
    
    private Match_MainPlayer_Info _main;
    private long _user_id;
    /// <summary>
    /// Starts as the empty string to match DefaultValue("") on user_name: an empty name is not
    /// written, and a reader that finds tag 4 missing leaves this same empty string, so the
    /// initializer and the attribute must stay equal.
    /// </summary>
    private string _user_name = "";
    private int _power;
    /// <summary>
    /// Readonly and created once: protobuf-net adds decoded items to this existing list rather than
    /// replacing it, so merging a stream into an object that already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Match_PVP_Assist_Normal_Info> _normal_assist = new global::System.Collections.Generic.List<Match_PVP_Assist_Normal_Info>();
    private Match_PVP_Assist_Couple_Info _couple_assist = null;
    /// <summary>
    /// Declared last but carries tag 1; source order of members does not affect the wire, only the
    /// ProtoMember numbers do.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Match_NormaPlayer_Info> _players = new global::System.Collections.Generic.List<Match_NormaPlayer_Info>();

    /// <summary>
    /// Repeated message field: each element is written as its own tag-1 record holding a
    /// length-prefixed nested message, an empty list writes no bytes, and items read back in the
    /// order they were written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_NormaPlayer_Info> players
    {
      // Only a getter is exposed, so callers change the contents through Add, Clear and similar
      // calls; the list reference never changes after construction.
      get { return _players; }
    }

    /// <summary>
    /// Nested message under tag 2: when set, it is written as key byte 0x12 (field 2, wire type 2),
    /// then the byte length, then the nested bytes; when null, nothing is written and a reader
    /// leaves main null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Match_MainPlayer_Info main
    {
      get { return _main; }
      set { _main = value; }
    }

    /// <summary>
    /// TwosComplement writes the long as a plain varint: user_id 1000 takes key 0x18 plus two
    /// bytes, 0xE8 0x07, while any negative value takes ten bytes because the sign bits fill all 64
    /// bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    /// <summary>
    /// A null user_name is skipped when writing as well, but after a round trip the reader gets the
    /// empty-string initial value back, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }

    /// <summary>
    /// Zero is the default, so a power of 0 costs no bytes; a reader that finds tag 5 missing
    /// leaves the field at 0, so zero and absent cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }

    /// <summary>
    /// No IsRequired or DefaultValue here, because a repeated field has no single default value: an
    /// empty list is its absent state.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name = @"normal_assist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_PVP_Assist_Normal_Info> normal_assist
    {
      get { return _normal_assist; }
    }

    /// <summary>
    /// Unlike the int members, an absent couple_assist can be told apart from one holding all
    /// zeros: a set but all-zero object is still written as key 0x3A with length 0, and the reader
    /// creates an instance for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"couple_assist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Match_PVP_Assist_Couple_Info couple_assist
    {
      get { return _couple_assist; }
      set { _couple_assist = value; }
    }
    /// <summary>
    /// Holds the bytes of any tag this class does not declare, so data from a peer using a wider
    /// contract is kept and written back out; it stays null until protobuf-net asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation: Extensible.GetExtensionObject returns the stored
    /// extension and creates one in extensionObject only when createIfMissing is true, so a lookup
    /// on a message without unknown fields allocates nothing.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Serializable marks the type for .NET runtime serializers and is independent of ProtoContract;
  /// it has no effect on the protocol-buffer bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_PVP_Assist_Normal_Info")]
  public class Match_PVP_Assist_Normal_Info : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created by protobuf-net once for each tag-6 record found in a Match_PVP_Player_Info stream.
    /// </summary>
    public Match_PVP_Assist_Normal_Info() {}
    
    /// <summary>
    /// The member name tempalte_id and its contract Name match each other; the wire uses only tag
    /// 1, so the name never appears in the bytes.
    /// </summary>
    private int _tempalte_id = default(int);
    private int _advanced_lev;
    private int _assist_pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tempalte_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tempalte_id
    {
      get { return _tempalte_id; }
      set { _tempalte_id = value; }
    }

    /// <summary>
    /// An advanced_lev of 5 encodes as key 0x10 followed by 0x05, two bytes in all, since any value
    /// from 0 to 127 fits in one varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"advanced_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int advanced_lev
    {
      get { return _advanced_lev; }
      set { _advanced_lev = value; }
    }

    /// <summary>
    /// A negative assist_pos would be written as a ten-byte varint under TwosComplement, not in the
    /// shorter ZigZag form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"assist_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assist_pos
    {
      get { return _assist_pos; }
      set { _assist_pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional ints under tags 1, 2 and 3; this class shares no base type with
  /// Match_PVP_Assist_Normal_Info, so a change to one is not carried to the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_PVP_Assist_Couple_Info")]
  public class Match_PVP_Assist_Couple_Info : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created by protobuf-net only when tag 7 appears in a Match_PVP_Player_Info stream; until
    /// then couple_assist stays null.
    /// </summary>
    public Match_PVP_Assist_Couple_Info() {}
    
    private int _template_id = default(int);
    private int _lev = default(int);
    private int _train_count = default(int);
    /// <summary>
    /// Attribute order on a member does not matter: DefaultValue listed before ProtoMember behaves
    /// the same as in members that list it after.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int template_id
    {
      get { return _template_id; }
      set { _template_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"train_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int train_count
    {
      get { return _train_count; }
      set { _train_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries tick, use_pl and sk_id as three optional ints. An instance with all three at 0 is
  /// written as zero bytes, so as a nested entry it reads back as a fresh object with the same
  /// zeros.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Operate")]
  public class Match_Operate : global::ProtoBuf.IExtensible
  {
    public Match_Operate() {}
    
    /// <summary>
    /// Initialized to default(int), which is 0 and matches the DefaultValue below, so an unset tick
    /// is never written.
    /// </summary>
    private int _tick = default(int);
    private int _use_pl;
    private int _sk_id = default(int);
    /// <summary>
    /// A tick of 300 encodes as 0x08 0xAC 0x02: the key for tag 1, then a two-byte varint, because
    /// 300 needs nine bits and each varint byte holds seven.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tick
    {
      get { return _tick; }
      set { _tick = value; }
    }

    /// <summary>
    /// use_pl has no explicit initializer, but an int field starts at 0 anyway, which matches
    /// DefaultValue(default(int)).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"use_pl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int use_pl
    {
      get { return _use_pl; }
      set { _use_pl = value; }
    }

    /// <summary>
    /// sk_id uses tag 3, key byte 0x18; any value from 128 to 16383 needs two varint bytes after
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sk_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sk_id
    {
      get { return _sk_id; }
      set { _sk_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Gathers a whole match outcome: one home_player, a list of away_player entries, per-round
  /// results and many scalar totals. No member computes one value from another, so
  /// home_total_damage is not derived from the phy and magic totals, and the sender must fill each
  /// one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Result")]
  public class Match_Result : global::ProtoBuf.IExtensible
  {
    public Match_Result() {}
    
    /// <summary>
    /// default(Match_Result_Round_player) is null for a class type, matching DefaultValue(null) on
    /// home_player, so a result with no home side writes no tag 1.
    /// </summary>
    private Match_Result_Round_player _home_player = default(Match_Result_Round_player);
    /// <summary>
    /// away_player is a list while home_player is a single object; each away entry is its own
    /// Match_Result_Round_player with its own players list, and entries keep their written order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Match_Result_Round_player> _away_player = new global::System.Collections.Generic.List<Match_Result_Round_player>();
    private int _time = default(int);
    /// <summary>
    /// Each Match_Round_Result is written as a separate tag-4 record; with 3 rounds the stream
    /// holds three nested messages, each keyed 0x22 (field 4, wire type 2).
    /// </summary>
    private readonly global::System.Collections.Generic.List<Match_Round_Result> _round_results = new global::System.Collections.Generic.List<Match_Round_Result>();
    /// <summary>
    /// home_win is an int, not a bool, and nothing in this class limits it to 0 or 1.
    /// </summary>
    private int _home_win;
    private int _home_total_damage = default(int);
    private int _home_total_phy_damage = default(int);
    private int _home_total_magic_damage;
    private int _away_total_damage = default(int);
    private int _away_total_phy_damage = default(int);
    private int _away_total_magic_damage;
    private int _home_dead_player_count = default(int);
    private int _away_dead_player_count;
    private int _home_total_hp = default(int);
    private int _home_remain_total_hp = default(int);
    private int _home_power;
    private int _check_info;
    private int _attack_value = default(int);
    private int _def_value = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"home_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Match_Result_Round_player home_player
    {
      get { return _home_player; }
      set { _home_player = value; }
    }

    /// <summary>
    /// Carries no DefaultValue because an empty list is its default; a result with no away entries
    /// writes nothing under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"away_player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_Result_Round_player> away_player
    {
      get { return _away_player; }
    }
  
    /// <summary>
    /// This time under tag 3 is separate from the time on each Match_Round_Result; the class keeps
    /// no relation between them.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    [global::ProtoBuf.ProtoMember(4, Name = @"round_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_Round_Result> round_results
    {
      get { return _round_results; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"home_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int home_win
    {
      get { return _home_win; }
      set { _home_win = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"home_total_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_total_damage
    {
      get { return _home_total_damage; }
      set { _home_total_damage = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"home_total_phy_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_total_phy_damage
    {
      get { return _home_total_phy_damage; }
      set { _home_total_phy_damage = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"home_total_magic_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int home_total_magic_damage
    {
      get { return _home_total_magic_damage; }
      set { _home_total_magic_damage = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"away_total_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int away_total_damage
    {
      get { return _away_total_damage; }
      set { _away_total_damage = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"away_total_phy_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int away_total_phy_damage
    {
      get { return _away_total_phy_damage; }
      set { _away_total_phy_damage = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"away_total_magic_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int away_total_magic_damage
    {
      get { return _away_total_magic_damage; }
      set { _away_total_magic_damage = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"home_dead_player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_dead_player_count
    {
      get { return _home_dead_player_count; }
      set { _home_dead_player_count = value; }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"away_dead_player_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int away_dead_player_count
    {
      get { return _away_dead_player_count; }
      set { _away_dead_player_count = value; }
    }

    /// <summary>
    /// home_total_hp and home_remain_total_hp are independent fields; nothing here keeps
    /// home_remain_total_hp at or below home_total_hp.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"home_total_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_total_hp
    {
      get { return _home_total_hp; }
      set { _home_total_hp = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"home_remain_total_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int home_remain_total_hp
    {
      get { return _home_remain_total_hp; }
      set { _home_remain_total_hp = value; }
    }

    /// <summary>
    /// Tags 16 to 19 need two-byte keys: tag 16 as a varint field gives key 16 &lt;&lt; 3 = 128,
    /// written as 0x80 0x01, whereas tags 1 to 15 fit in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"home_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int home_power
    {
      get { return _home_power; }
      set { _home_power = value; }
    }

    /// <summary>
    /// check_info is another optional int; nothing in this class sets, reads or checks it beyond
    /// the property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"check_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int check_info
    {
      get { return _check_info; }
      set { _check_info = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"attack_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_value
    {
      get { return _attack_value; }
      set { _attack_value = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"def_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int def_value
    {
      get { return _def_value; }
      set { _def_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a time with a list of Match_Fight_Result entries. A round with time 0 and no entries is
  /// still written as an empty nested message under tag 4 of its Match_Result, so it reads back as
  /// one round.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Round_Result")]
  public class Match_Round_Result : global::ProtoBuf.IExtensible
  {
    public Match_Round_Result() {}
    
    /// <summary>
    /// Round time shares the DefaultValue rule of every other int here: 0 is omitted and reads back
    /// as 0.
    /// </summary>
    private int _time = default(int);
    private readonly global::System.Collections.Generic.List<Match_Fight_Result> _hp_change_info = new global::System.Collections.Generic.List<Match_Fight_Result>();
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    /// <summary>
    /// Each Match_Fight_Result becomes a tag-2 record inside this round's bytes; the list order on
    /// the wire is the order of hp_change_info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"hp_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_Fight_Result> hp_change_info
    {
      get { return _hp_change_info; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three optional ints. hp_change_player holds a number, not an object reference, so matching it
  /// to a player entry is up to the code that reads it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Fight_Result")]
  public class Match_Fight_Result : global::ProtoBuf.IExtensible
  {
    public Match_Fight_Result() {}
    
    private int _hp_change_player = default(int);
    private int _hp = default(int);
    private int _damage_type = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hp_change_player", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp_change_player
    {
      get { return _hp_change_player; }
      set { _hp_change_player = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      // hp is a signed int; under TwosComplement a negative hp costs ten bytes on the wire instead
      // of one to five.
      get { return _hp; }
      set { _hp = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"damage_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damage_type
    {
      get { return _damage_type; }
      set { _damage_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One id and one hp under tags 1 and 2; an id of 0 and an hp of 0 both vanish from the wire and
  /// read back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Result_player")]
  public class Match_Result_player : global::ProtoBuf.IExtensible
  {
    public Match_Result_player() {}
    
    private int _id = default(int);
    private int _hp = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps only a list of Match_Result_player. The wrapper lets Match_Result hold a list of such
  /// lists, since in protocol buffers a repeated field cannot directly contain another repeated
  /// field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Match_Result_Round_player")]
  public class Match_Result_Round_player : global::ProtoBuf.IExtensible
  {
    public Match_Result_Round_player() {}
    
    /// <summary>
    /// As with the other readonly lists, a decode appends into this instance, so reusing one object
    /// for several decodes accumulates entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Match_Result_player> _players = new global::System.Collections.Generic.List<Match_Result_player>();
    [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Match_Result_player> players
    {
      get { return _players; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only start_time; with start_time 0 the request serializes to zero bytes, which
  /// protobuf-net still reads back into a valid empty instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_getMonsterInfoRequest")]
  public class Monster_getMonsterInfoRequest : global::ProtoBuf.IExtensible
  {
    public Monster_getMonsterInfoRequest() {}
    
    private int _start_time = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The only member in this file marked IsRequired = true is ret, so protobuf-net always writes
  /// it, even at 0 (key 0x08 then 0x00); every other member here is omitted at its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_getMonsterInfoResponse")]
  public class Monster_getMonsterInfoResponse : global::ProtoBuf.IExtensible
  {
    public Monster_getMonsterInfoResponse() {}
    
    /// <summary>
    /// No initializer and no DefaultValue, because a required member is written whatever its value.
    /// </summary>
    private int _ret;
    private int _monster_id = default(int);
    private int _participate = default(int);
    private int _rank = default(int);
    /// <summary>
    /// lastKillInfo and participateInfo both start null and are written only when set, so code
    /// reading a response must allow for either being null.
    /// </summary>
    private Monster_lastKillInfo _lastKillInfo = null;
    private Monster_participateInfo _participateInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster_id
    {
      get { return _monster_id; }
      set { _monster_id = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"participate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int participate
    {
      get { return _participate; }
      set { _participate = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastKillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Monster_lastKillInfo lastKillInfo
    {
      get { return _lastKillInfo; }
      set { _lastKillInfo = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"participateInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Monster_participateInfo participateInfo
    {
      get { return _participateInfo; }
      set { _participateInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// three_name is a list of Monster_userName and kill_name a single one; the class sets no limit
  /// on how many entries three_name holds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_lastKillInfo")]
  public class Monster_lastKillInfo : global::ProtoBuf.IExtensible
  {
    public Monster_lastKillInfo() {}
    
    private readonly global::System.Collections.Generic.List<Monster_userName> _three_name = new global::System.Collections.Generic.List<Monster_userName>();
    private Monster_userName _kill_name;
    [global::ProtoBuf.ProtoMember(1, Name = @"three_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Monster_userName> three_name
    {
      get { return _three_name; }
    }

    /// <summary>
    /// A null kill_name writes no tag 2; a Monster_userName with an empty name and template_id 0 is
    /// still written as an empty nested record.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"kill_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Monster_userName kill_name
    {
      get { return _kill_name; }
      set { _kill_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// total_damage and surplus_blood are long, so values past int.MaxValue (2,147,483,647) fit:
  /// 3,000,000,000 encodes as a five-byte varint after its key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_participateInfo")]
  public class Monster_participateInfo : global::ProtoBuf.IExtensible
  {
    public Monster_participateInfo() {}
    
    /// <summary>
    /// Monster_damageInfo entries under tag 1, appended in stream order on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Monster_damageInfo> _damage_info = new global::System.Collections.Generic.List<Monster_damageInfo>();
    private int _attack_times = default(int);
    private long _total_damage = default(long);
    private int _add = default(int);
    private int _silver_cd = default(int);
    private int _relive_time = default(int);
    private long _surplus_blood = default(long);
    /// <summary>
    /// An empty damage_info writes nothing, so a participateInfo with an empty list and all other
    /// fields at 0 serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"damage_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Monster_damageInfo> damage_info
    {
      get { return _damage_info; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attack_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack_times
    {
      get { return _attack_times; }
      set { _attack_times = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"total_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long total_damage
    {
      get { return _total_damage; }
      set { _total_damage = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add
    {
      get { return _add; }
      set { _add = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"silver_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int silver_cd
    {
      get { return _silver_cd; }
      set { _silver_cd = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"relive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relive_time
    {
      get { return _relive_time; }
      set { _relive_time = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"surplus_blood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long surplus_blood
    {
      get { return _surplus_blood; }
      set { _surplus_blood = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A nested Monster_userName sits under tag 3 with the scalars on either side, so a reward
  /// without a name writes no tag 3 and reads back with name null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_monsterReward")]
  public class Monster_monsterReward : global::ProtoBuf.IExtensible
  {
    public Monster_monsterReward() {}
    
    private int _kill = default(int);
    private long _total_damage = default(long);
    /// <summary>
    /// Initialized to null to match DefaultValue(null) on name; a non-null initializer here would
    /// make a missing tag read back as that object.
    /// </summary>
    private Monster_userName _name = null;
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kill
    {
      get { return _kill; }
      set { _kill = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"total_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long total_damage
    {
      get { return _total_damage; }
      set { _total_damage = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Monster_userName name
    {
      get { return _name; }
      set { _name = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// name defaults to the empty string and template_id to 0, so a Monster_userName at both defaults
  /// is written as an empty nested message by whichever parent holds it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_userName")]
  public class Monster_userName : global::ProtoBuf.IExtensible
  {
    public Monster_userName() {}
    
    private string _name = "";
    private int _template_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// user_id is a long here, as in Match_PVP_Player_Info, and is the request's only field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Monster_startBattleRequest")]
  public class Monster_startBattleRequest : global::ProtoBuf.IExtensible
  {
    public Monster_startBattleRequest() {}
    
    /// <summary>
    /// With TwosComplement, a user_id of 0 is omitted, a positive value costs one to nine bytes
    /// after the key, and a negative one costs ten.
    /// </summary>
    private long _user_id = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Like every class in this file, the request keeps its own extension store, so unknown tags
    /// sent with it are preserved across a read and re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
