/*
 * Describes one entry of Common_OneGeneral's equips list: template_id, level and time_id as
 * optional ints, plus a repeated list of Common_EquipWashAttr messages under tag 3. Zero scalars
 * and an empty wash_attr list write nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneEquip")]
  public class Common_OneEquip : IExtensible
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
    /// <summary>
    /// The DefaultValue and ProtoMember attributes can appear in either order. Attribute order has
    /// no effect on how the member is serialized.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so wash_attr is never null. Each element
    /// is written as its own length-delimited field 3. Reading into an existing instance adds to
    /// this list instead of replacing it.
    /// </summary>
    private readonly List<message.Common_EquipWashAttr> _wash_attr = new List<message.Common_EquipWashAttr>();
    [ProtoMember(3, Name=@"wash_attr", DataFormat = DataFormat.Default)]
    public List<message.Common_EquipWashAttr> wash_attr
    {
      get { return _wash_attr; }
    }

    private int _time_id = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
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
