/*
 * Describes one entry of Common_OneGeneral's fight_spirits list by template_id, level and time_id
 * under tags 1 to 3. Each instance travels length-delimited inside the general's message. Every
 * field is skipped when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneFightSpirit")]
  public class Common_OneFightSpirit : IExtensible
  {
    private int _template_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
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
    /// time_id is tag 3 here but tag 4 in Common_OneEquip and Common_OneTreasure. Code that handles
    /// raw tags must not assume the same number across these messages.
    /// </summary>
    private int _time_id = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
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
