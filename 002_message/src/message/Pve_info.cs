/*
 * Defines six protobuf-net messages for PVE progress. Pve_info holds a user id and a list of
 * Pve_section_info. Each section holds a list of Pve_npc_info and an optional Pve_reward_info of
 * taken star values, and each npc holds an avail count and a list of Pve_level_info with a passed
 * value. Pve_multi_battle_reward stands apart, pairing a battle index with a list of
 * Common_RewardInfo. Every list is a repeated field behind a getter-only property, so a reader
 * fills the list created with the object instead of assigning a new one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_reward_info")]
  public class Pve_reward_info : global::ProtoBuf.IExtensible
  {
    public Pve_reward_info() {}
    
    /// <summary>
    /// Repeated ints, not packed: each element is written with its own tag and varint, so a list of
    /// n values costs n tags. An empty list writes nothing and reads back empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _taken_star = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name="taken_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> taken_star
    {
      // No setter: callers change the contents through Add or Clear on the returned list, and
      // deserialization appends to it, so reading into an object that already has items adds to
      // them.
      get { return _taken_star; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_level_info")]
  public class Pve_level_info : global::ProtoBuf.IExtensible
  {
    public Pve_level_info() {}
    
    private int _level_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level_id
    {
      get { return _level_id; }
      set { _level_id = value; }
    }
    /// <summary>
    /// passed is an int whose zero is not written, so a level with passed zero and one with the
    /// field absent read back the same.
    /// </summary>
    private int _passed;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="passed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int passed
    {
      get { return _passed; }
      set { _passed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_npc_info")]
  public class Pve_npc_info : global::ProtoBuf.IExtensible
  {
    public Pve_npc_info() {}
    
    private int _npc_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npc_id
    {
      get { return _npc_id; }
      set { _npc_id = value; }
    }
    
    /// <summary>
    /// Declared before avail_count but tagged 3, while avail_count is tag 2; the tag number, not
    /// the source order, identifies each field on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Pve_level_info> _level_infos = new global::System.Collections.Generic.List<Pve_level_info>();
    [global::ProtoBuf.ProtoMember(3, Name="level_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Pve_level_info> level_infos
    {
      get { return _level_infos; }
    }
  
    private int _avail_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="avail_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avail_count
    {
      get { return _avail_count; }
      set { _avail_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_section_info")]
  public class Pve_section_info : global::ProtoBuf.IExtensible
  {
    public Pve_section_info() {}
    
    private int _section_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int section_id
    {
      get { return _section_id; }
      set { _section_id = value; }
    }
    
    /// <summary>
    /// Follows the Pve_npc_info pattern: the list is tag 3 and the single reward is tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Pve_npc_info> _npc_infos = new global::System.Collections.Generic.List<Pve_npc_info>();
    [global::ProtoBuf.ProtoMember(3, Name="npc_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Pve_npc_info> npc_infos
    {
      get { return _npc_infos; }
    }
  
    /// <summary>
    /// Has no initializer, so it starts null to match DefaultValue(null). A section without reward
    /// data omits tag 2 and reads back with reward null.
    /// </summary>
    private Pve_reward_info _reward;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Pve_reward_info reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_info")]
  public class Pve_info : global::ProtoBuf.IExtensible
  {
    public Pve_info() {}
    
    private long _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    
    /// <summary>
    /// Root list of the hierarchy; each section owns its npc list and each npc its level list, so
    /// one Pve_info serializes the whole tree as nested messages.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Pve_section_info> _section_infos = new global::System.Collections.Generic.List<Pve_section_info>();
    [global::ProtoBuf.ProtoMember(3, Name="section_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Pve_section_info> section_infos
    {
      get { return _section_infos; }
    }
  
    /// <summary>
    /// A time value kept as a 32-bit int; zero is the default and is not sent.
    /// </summary>
    private int _last_multi_battle_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="last_multi_battle_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int last_multi_battle_time
    {
      get { return _last_multi_battle_time; }
      set { _last_multi_battle_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_multi_battle_reward")]
  public class Pve_multi_battle_reward : global::ProtoBuf.IExtensible
  {
    public Pve_multi_battle_reward() {}
    
    /// <summary>
    /// Optional with a default of zero, so a zero index is not written and the reader restores it
    /// as zero.
    /// </summary>
    private int _battle_idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="battle_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_idx
    {
      get { return _battle_idx; }
      set { _battle_idx = value; }
    }
    
    /// <summary>
    /// Named reward like Pve_section_info.reward, but here it is a repeated list of
    /// Common_RewardInfo, not one nested message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Common_RewardInfo> _reward = new global::System.Collections.Generic.List<Common_RewardInfo>();
    [global::ProtoBuf.ProtoMember(2, Name="reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Common_RewardInfo> reward
    {
      get { return _reward; }
    }
  
    /// <summary>
    /// Each class keeps its own extension object, so unknown fields are retained in each nested
    /// message, not only at the root.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
