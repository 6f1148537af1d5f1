/*
 * Request message with one integer, guide, as protobuf field 1 in varint form; a guide of 0 equals
 * the default and is left out, so the receiver reads 0 either way.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_UpdateGuideRequest")]
    public class User_UpdateGuideRequest : IExtensible
    {
        private int _guide = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"guide", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int guide
        {
            get { return _guide; }
            set { _guide = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
