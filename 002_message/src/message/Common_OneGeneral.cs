/*
 * Aggregates one general's data: template_id, pos, time_id and the level fields, four repeated
 * sub-message lists under tags 2 to 5, a repeated int list and an optional Common_OneEquipPet.
 * Common_PvpUserInfo holds these in in_generals. Nesting therefore runs user info, general,
 * equipment entry, then that entry's wash_attr list. Every scalar is optional and is skipped when
 * it equals zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneGeneral")]
  public class Common_OneGeneral : IExtensible
  {
    private int _template_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int template_id
    {
      get { return _template_id; }
      set { _template_id = value; }
    }
    /// <summary>
    /// equips, treasures, magic_weapon and fight_spirits all follow the same pattern. Each is a
    /// readonly list that is never null, and each element is written as one length-delimited record
    /// under its tag. Reading into an existing object appends to these lists rather than clearing
    /// them.
    /// </summary>
    private readonly List<message.Common_OneEquip> _equips = new List<message.Common_OneEquip>();
    [ProtoMember(2, Name=@"equips", DataFormat = DataFormat.Default)]
    public List<message.Common_OneEquip> equips
    {
      get { return _equips; }
    }
  
    private readonly List<message.Common_OneTreasure> _treasures = new List<message.Common_OneTreasure>();
    [ProtoMember(3, Name=@"treasures", DataFormat = DataFormat.Default)]
    public List<message.Common_OneTreasure> treasures
    {
      get { return _treasures; }
    }
  
    private readonly List<message.Common_OneMagicWeapon> _magic_weapon = new List<message.Common_OneMagicWeapon>();
    [ProtoMember(4, Name=@"magic_weapon", DataFormat = DataFormat.Default)]
    public List<message.Common_OneMagicWeapon> magic_weapon
    {
      get { return _magic_weapon; }
    }
  
    private readonly List<message.Common_OneFightSpirit> _fight_spirits = new List<message.Common_OneFightSpirit>();
    [ProtoMember(5, Name=@"fight_spirits", DataFormat = DataFormat.Default)]
    public List<message.Common_OneFightSpirit> fight_spirits
    {
      get { return _fight_spirits; }
    }

    /// <summary>
    /// Tags 6 to 12 are the wire identifiers for the scalar fields. Reordering the properties is
    /// harmless, but changing a number breaks compatibility with peers that use the current
    /// numbering.
    /// </summary>
    private int _famous_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"famous_level", DataFormat = DataFormat.TwosComplement)]
    public int famous_level
    {
      get { return _famous_level; }
      set { _famous_level = value; }
    }
    private int _pos = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _level = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// advanced_level, awake_level and awake_adv_level are stored separately from level. Nothing
    /// here enforces any relation between them, and any int value round-trips unchanged.
    /// </summary>
    private int _advanced_level = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"advanced_level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int advanced_level
    {
      get { return _advanced_level; }
      set { _advanced_level = value; }
    }


    private int _time_id = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int time_id
    {
      get { return _time_id; }
      set { _time_id = value; }
    }
    private int _awake_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(11, IsRequired = false, Name=@"awake_level", DataFormat = DataFormat.TwosComplement)]
    public int awake_level
    {
      get { return _awake_level; }
      set { _awake_level = value; }
    }
    private int _awake_adv_level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(12, IsRequired = false, Name=@"awake_adv_level", DataFormat = DataFormat.TwosComplement)]
    public int awake_adv_level
    {
      get { return _awake_adv_level; }
      set { _awake_adv_level = value; }
    }
    /// <summary>
    /// A repeated int without IsPacked, so each element is written as its own tag-13 varint. Three
    /// entries such as 1, 4, 7 take six bytes: one tag byte and one value byte each. Order and
    /// duplicates are kept exactly as added.
    /// </summary>
    private readonly List<int> _awake_used_pos = new List<int>();
    [ProtoMember(13, Name=@"awake_used_pos", DataFormat = DataFormat.TwosComplement)]
    public List<int> awake_used_pos
    {
      get { return _awake_used_pos; }
    }

    /// <summary>
    /// Unlike the lists, equip_pet starts null, and a null value is not written. A receiver sees
    /// null when the sender set none. Reaching its wash_attr without a null check then throws
    /// NullReferenceException.
    /// </summary>
    private message.Common_OneEquipPet _equip_pet = null;
    [ProtoMember(14, IsRequired = false, Name=@"equip_pet", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public message.Common_OneEquipPet equip_pet
    {
      get { return _equip_pet; }
      set { _equip_pet = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
