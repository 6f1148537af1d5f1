/*
 * Wraps one repeated field, wash_attr, which holds Common_PetAttrValue messages under tag 1. An
 * empty list encodes to zero bytes. The list is never replaced, so callers fill it rather than
 * assign it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
  [global::System.Serializable, ProtoContract(Name=@"Common_OneEquipPet")]
  public class Common_OneEquipPet : IExtensible
  {
    private readonly List<message.Common_PetAttrValue> _wash_attr = new List<message.Common_PetAttrValue>();
    [ProtoMember(1, Name=@"wash_attr", DataFormat = DataFormat.Default)]
    public List<message.Common_PetAttrValue> wash_attr
    {
      get { return _wash_attr; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
