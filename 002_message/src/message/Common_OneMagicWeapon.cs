/*
 * Records one entry of Common_OneGeneral's magic_weapon list as template_id, level and time_id
 * under tags 1 to 3. Any field left at zero is skipped when writing and reads back as zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneMagicWeapon")]
  public class Common_OneMagicWeapon : IExtensible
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
    /// level has no bounds check. Any value, negative included, round-trips unchanged, though a
    /// negative value costs ten bytes as a varint.
    /// </summary>
    private int _level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// time_id shares tag 3 with Common_OneFightSpirit's time_id. Both messages have the same
    /// layout, yet they stay separate contracts.
    /// </summary>
    private int _time_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
    public int time_id
    {
      get { return _time_id; }
      set { _time_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
