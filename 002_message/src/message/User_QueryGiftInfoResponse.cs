/*
 * Response message with two integer varint fields, ret (1) and open_tranfer_gift (2), each
 * defaulting to 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_QueryGiftInfoResponse")]
    public class User_QueryGiftInfoResponse : IExtensible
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
        /// The contract name matches the property, but the binary form only depends on the field
        /// number 2; at 0 the field is not written, and an absent field decodes as 0.
        /// </summary>
        private int _open_tranfer_gift = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"open_tranfer_gift", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int open_tranfer_gift
        {
            get { return _open_tranfer_gift; }
            set { _open_tranfer_gift = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
