/*
 * Defines a protobuf-net request with a 64-bit receive_id as field 1 and a string message as field
 * 2. Fields at their defaults (0 and the empty string) are not written, so a freshly constructed
 * instance serializes to an empty payload.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Mail_sendMailRequest")]
    public class Mail_sendMailRequest : IExtensible
    {
        private long _receive_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"receive_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long receive_id
        {
            get { return _receive_id; }
            set { _receive_id = value; }
        }
        /// <summary>
        /// Starting from "" keeps message non-null after reading a payload that lacks field 2.
        /// </summary>
        private string _message = "";
        [ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
