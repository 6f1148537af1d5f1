/*
 * Describes one entry of Common_OneGeneral's treasures list by template_id, level, refine_level
 * and time_id under tags 1 to 4. refine_level takes tag 3, which moves time_id to tag 4. Tag
 * numbers here therefore do not line up with Common_OneMagicWeapon or Common_OneFightSpirit.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneTreasure")]
  public class Common_OneTreasure : IExtensible
  {
    private int _template_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
    public int template_id
    {
      get { return _template_id; }
      set { _template_id = value; }
    }
    private int _level = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// refine_level is tracked apart from level. With level 5 and refine_level 0, level is written
    /// and refine_level is not, and a reader sees refine_level as 0.
    /// </summary>
    private int _refine_level = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"refine_level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int refine_level
    {
      get { return _refine_level; }
      set { _refine_level = value; }
    }

    private int _time_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
    public int time_id
    {
      get { return _time_id; }
      set { _time_id = value; }
    }
    /// <summary>
    /// Extension storage for unknown fields, filled during deserialization and replayed on
    /// serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
