/*
 * Carries the reply to a login-key request under tags 1 to 7: a ret code, the user id, the login
 * key string, three integer flags and a list of notices. Scalars are read directly, and notices
 * can be iterated without a null check because the list always exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Login_GetKlLoginKeyResponse")]
    public class Login_GetKlLoginKeyResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private long _user_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private string _login_key = "";
        [ProtoMember(3, IsRequired = false, Name=@"login_key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string login_key
        {
            get { return _login_key; }
            set { _login_key = value; }
        }
        private int _new_user = default(int);
        /// <summary>
        /// new_user, is_activity and is_fans_server are ints rather than bools, so any integer can
        /// arrive. A value of 0 is omitted on write and cannot be told apart from a missing field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"new_user", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int new_user
        {
            get { return _new_user; }
            set { _new_user = value; }
        }
        private int _is_activity = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"is_activity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_activity
        {
            get { return _is_activity; }
            set { _is_activity = value; }
        }
        private int _is_fans_server = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"is_fans_server", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_fans_server
        {
            get { return _is_fans_server; }
            set { _is_fans_server = value; }
        }
        /// <summary>
        /// This is a repeated field. The list is created with the object and has no setter, so
        /// deserialization appends decoded notices into it, and an empty list writes nothing.
        /// Callers fill it with Add rather than by assigning a new list.
        /// </summary>
        private readonly List<Activity_notice> _notices = new List<Activity_notice>();
        [ProtoMember(7, Name=@"notices", DataFormat = DataFormat.Default)]
        public List<Activity_notice> notices
        {
            get { return _notices; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
