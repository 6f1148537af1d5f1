/*
 * Carries an act_id and a status value as a protobuf-net message under tags 1 and 2. Both are
 * optional and left off the wire when zero, so a receiver cannot tell a zero from an absent field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_ActStatus")]
  public class Common_ActStatus : IExtensible
  {
    /// <summary>
    /// act_id is a long, so its varint encoding can reach ten bytes. The status field below is an
    /// int.
    /// </summary>
    private long _act_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"act_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long act_id
    {
      get { return _act_id; }
      set { _act_id = value; }
    }
    private int _status = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Stores fields the contract does not know, so they survive a read and write round trip.
    /// Extensible.GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
