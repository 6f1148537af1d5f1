/*
 * Protobuf-net contract with one optional int32 at tag 1, encoded as a varint and left out of the
 * output when it is 0. Fields the contract does not know are held in the extension object and
 * written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_RefreshAstrologyRequest")]
    public class Astrology_RefreshAstrologyRequest : IExtensible
    {
        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
