/*
 * Pairs a general_id with a drop_type as a two-field protobuf message. Each field is an optional
 * int that is omitted when zero and reads back as zero when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_BattleDrop")]
  public class Common_BattleDrop : IExtensible
  {
    
    private int _general_id = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint. A negative general_id costs ten bytes on the wire,
    /// while small positive values take one or two.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"general_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int general_id
    {
      get { return _general_id; }
      set { _general_id = value; }
    }
    private int _drop_type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"drop_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int drop_type
    {
      get { return _drop_type; }
      set { _drop_type = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
