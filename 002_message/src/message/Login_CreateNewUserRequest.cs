/*
 * Holds what a client sends to create a new user: a 64-bit id, a name, a sex code and a package
 * name, each tagged for protobuf-net. Fields left at their initial values are not written, so an
 * instance with nothing set and no kept extension data encodes to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Login_CreateNewUserRequest")]
    public class Login_CreateNewUserRequest : IExtensible
    {
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// The getter returns whatever was last assigned, including null. protobuf-net writes
        /// nothing for a null string, so on the receiving side null and the initial value both
        /// arrive as the initializer's value.
        /// </summary>
        private string _user_name = "";
        [ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private int _user_sex = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"user_sex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int user_sex
        {
            get { return _user_sex; }
            set { _user_sex = value; }
        }
        private string _package_name = "";
        [ProtoMember(4, IsRequired = false, Name=@"package_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string package_name
        {
            get { return _package_name; }
            set { _package_name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
