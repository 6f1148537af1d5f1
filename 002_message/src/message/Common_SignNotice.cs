/*
 * Carries a flag and a days count as optional int fields under tags 1 and 2. Each is dropped from
 * the encoding when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_SignNotice")]
  public class Common_SignNotice : IExtensible
  {
    private int _flag = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// A days value of 0 and a missing days field decode the same way, leaving the property at 0.
    /// </summary>
    private int _days = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int days
    {
      get { return _days; }
      set { _days = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
