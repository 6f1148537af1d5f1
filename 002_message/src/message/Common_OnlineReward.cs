/*
 * Pairs a reward_id with a reward_cd value as a two-field protobuf message. Both are optional
 * varints that are omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OnlineReward")]
  public class Common_OnlineReward : IExtensible
  {
    private int _reward_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    /// <summary>
    /// A reward_cd of zero is never sent, so a receiver cannot tell a zero from an absent field.
    /// Both cases read back as 0.
    /// </summary>
    private int _reward_cd = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"reward_cd", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int reward_cd
    {
      get { return _reward_cd; }
      set { _reward_cd = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
