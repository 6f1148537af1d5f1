/*
 * Returns ret in field 1 and a nested Common_PvpUserInfo named info in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_getRankUserInfoResponse")]
    public class LimitRefresh_getRankUserInfoResponse : IExtensible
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
        /// As a reference-type member with DefaultValue(null), info is sent only when assigned; its
        /// contents follow Common_PvpUserInfo's own contract, nested as a length-prefixed
        /// sub-message.
        /// </summary>
        private Common_PvpUserInfo _info = null;
        [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_PvpUserInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
