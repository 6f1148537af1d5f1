/*
 * Response message with two varint integers, ret (field 1) and guide (field 2), both defaulting to
 * 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_UpdateGuideResponse")]
    public class User_UpdateGuideResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Field 2 here, while guide is field 1 in the request, so the two types cannot be decoded
        /// as one another; a guide of 0 is not written.
        /// </summary>
        private int _guide = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"guide", DataFormat = DataFormat.TwosComplement)]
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
