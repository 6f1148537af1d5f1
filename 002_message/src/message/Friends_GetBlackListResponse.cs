/*
 * Returns ret under tag 1 and a repeated list of Friends_BasicInfo under tag 2. The list is
 * get-only and starts empty. protobuf-net appends one element for each length-delimited record
 * with key byte 0x12, and an empty list writes no tag 2 at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetBlackListResponse")]
    public class Friends_GetBlackListResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private readonly List<Friends_BasicInfo> _black_list = new List<Friends_BasicInfo>();
        [ProtoMember(2, Name=@"black_list", DataFormat = DataFormat.Default)]
        public List<Friends_BasicInfo> black_list
        {
            get { return _black_list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
