/*
 * Request message with one integer, box_id, as protobuf field 1 in varint form; since 0 is the
 * default, a box_id of 0 is not written and decodes the same as an unset one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Vip_buyVipBoxRequest")]
    public class Vip_buyVipBoxRequest : IExtensible
    {
        private int _box_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"box_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int box_id
        {
            get { return _box_id; }
            set { _box_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
