/*
 * Bundles a user's user_id, name and level with an in_generals list, a partners list,
 * last_catastrophe, an optional pet and an optional couple record. It sits at the top of the
 * nesting. Each Common_OneGeneral inside brings its own equipment lists, so one instance can
 * serialize a large tree. Scalars and the string are left off the wire when they hold their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_PvpUserInfo")]
  public class Common_PvpUserInfo : IExtensible
  {
    /// <summary>
    /// in_generals keeps the sender's order. The list is never null, and reading appends entries,
    /// so clear it before reusing an instance.
    /// </summary>
    private readonly List<message.Common_OneGeneral> _in_generals = new List<message.Common_OneGeneral>();
    [ProtoMember(1, Name=@"in_generals", DataFormat = DataFormat.Default)]
    public List<message.Common_OneGeneral> in_generals
    {
      get { return _in_generals; }
    }
    private readonly List<message.Common_PartnerInfo> _partners = new List<message.Common_PartnerInfo>();
    [ProtoMember(2, Name=@"partners", DataFormat = DataFormat.Default)]
    public List<message.Common_PartnerInfo> partners
    {
      get { return _partners; }
    }

    private int _last_catastrophe = default(int);
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"last_catastrophe", DataFormat = DataFormat.TwosComplement)]
    public int last_catastrophe
    {
      get { return _last_catastrophe; }
      set { _last_catastrophe = value; }
    }
    /// <summary>
    /// name defaults to an empty string rather than null, and an empty name is not written.
    /// Protobuf strings travel as UTF-8 bytes.
    /// </summary>
    private string _name = "";
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// user_id is a long, written as a varint of up to ten bytes. The other ids in these messages
    /// are ints.
    /// </summary>
    private long _user_id = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private int _level = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// pet and couple start null and stay null when the sender omitted them. Check them before use.
    /// </summary>
    private message.Common_OnePet _pet = null;
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [ProtoMember(7, IsRequired = false, Name=@"pet", DataFormat = DataFormat.Default)]
    public message.Common_OnePet pet
    {
      get { return _pet; }
      set { _pet = value; }
    }
    private message.Common_CoupleInfo _couple = null;
    [ProtoMember(8, IsRequired = false, Name=@"couple", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public message.Common_CoupleInfo couple
    {
      get { return _couple; }
      set { _couple = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
