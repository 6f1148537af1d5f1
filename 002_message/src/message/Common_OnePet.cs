/*
 * Holds a pet record with template_id, level, ad_level, time_id and two skill ids under tags 1 to
 * 6, all optional ints skipped when zero. Common_PvpUserInfo carries one of these in its pet
 * field, which may be null. The template, level and time fields follow the same layout as the
 * equipment-style messages, extended here with the skill ids.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OnePet")]
public class Common_OnePet : IExtensible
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
    /// The field declaration and the DefaultValue attribute share one line. The attribute still
    /// applies to the ad_level property below, which uses tag 3.
    /// </summary>
    private int _ad_level = default(int);[global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"ad_level", DataFormat = DataFormat.TwosComplement)]
    public int ad_level
    {
      get { return _ad_level; }
      set { _ad_level = value; }
    }


    private int _time_id = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"time_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int time_id
    {
      get { return _time_id; }
      set { _time_id = value; }
    }
    /// <summary>
    /// passive_skill_id and manual_skill_id are independent. When one of them is zero it is
    /// omitted, so a pet with only one skill set writes only that skill's field.
    /// </summary>
    private int _passive_skill_id = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"passive_skill_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int passive_skill_id
    {
      get { return _passive_skill_id; }
      set { _passive_skill_id = value; }
    }
    private int _manual_skill_id = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"manual_skill_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int manual_skill_id
    {
      get { return _manual_skill_id; }
      set { _manual_skill_id = value; }
    }
    /// <summary>
    /// Keeps unrecognized fields from incoming data so they are written back out. It is only
    /// allocated when a caller asks with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
