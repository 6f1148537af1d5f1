/*
 * Reply message with a result code and one nested Common_PvpUserInfo under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_GetUserInfoResponse")]
    public class Chat_GetUserInfoResponse : IExtensible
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
        /// userInfo stays null unless tag 2 is present on decode, and a null value is not written
        /// on encode. Readers should test it for null before touching its members.
        /// </summary>
        private Common_PvpUserInfo _userInfo = null;
        [ProtoMember(2, IsRequired = false, Name=@"userInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_PvpUserInfo userInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
