/*
 * Returns ret under tag 1 and one optional Friends_BasicInfo under tag 2. When target_info is null
 * it is not written and reads back as null, so code reading it has to handle null. A non-null info
 * whose fields all hold defaults is still written, as an empty embedded message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_AddBlackListResponse")]
    public class Friends_AddBlackListResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private Friends_BasicInfo _target_info = null;
        [ProtoMember(2, IsRequired = false, Name=@"target_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Friends_BasicInfo target_info
        {
            get { return _target_info; }
            set { _target_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
