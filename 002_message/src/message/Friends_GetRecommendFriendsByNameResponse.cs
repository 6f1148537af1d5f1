/*
 * Reply pairing a ret code at field 1 with an optional Friends_BasicInfo at field 2. A ret of 0 is
 * not written and reads back as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetRecommendFriendsByNameResponse")]
    public class Friends_GetRecommendFriendsByNameResponse : IExtensible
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
        /// Null by default and left off the wire when null, so a reader gets null rather than an
        /// empty object when the sender set nothing. Callers must check it before use.
        /// </summary>
        private Friends_BasicInfo _info = null;
        [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Friends_BasicInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
