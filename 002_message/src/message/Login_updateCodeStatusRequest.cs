/*
 * Sends a klsso string and an activity code under tags 1 and 2 for protobuf-net serialization;
 * either string left at its initial value is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Login_updateCodeStatusRequest")]
    public class Login_updateCodeStatusRequest : IExtensible
    {
        private string _klsso = "";
        [ProtoMember(1, IsRequired = false, Name=@"klsso", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string klsso
        {
            get { return _klsso; }
            set { _klsso = value; }
        }
        private string _activity_code = "";
        [ProtoMember(2, IsRequired = false, Name=@"activity_code", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string activity_code
        {
            get { return _activity_code; }
            set { _activity_code = value; }
        }
        /// <summary>
        /// Stores fields with tags this class does not declare, read from a peer. They are written
        /// back out on re-serialization instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
