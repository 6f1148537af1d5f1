/*
 * Response message with an integer ret and two nested messages, a User_UserInfo (field 2) and a
 * Pve_info (field 3), each null until set or read from input.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_LoginResponse")]
    public class User_LoginResponse : IExtensible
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
        /// A nested message left null is not written; on reading, info and pve_info stay null
        /// unless their fields are present, so code using the response must check both.
        /// </summary>
        private User_UserInfo _info = null;
        [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public User_UserInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private Pve_info _pve_info = null;
        [ProtoMember(3, IsRequired = false, Name=@"pve_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Pve_info pve_info
        {
            get { return _pve_info; }
            set { _pve_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
