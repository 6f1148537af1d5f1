/*
 * Describes a login-key request under tags 1 to 8: a klsso string, a server id, platform and
 * package strings, integer os, channel and language codes, and a device string. protobuf-net
 * encodes it by tag number, so property order and names do not change the bytes; only tag numbers
 * and formats must match the peer's schema. Unset fields are left out of the encoded message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Login_GetKlLoginKeyRequest")]
    public class Login_GetKlLoginKeyRequest : IExtensible
    {
        private string _klsso = "";
        /// <summary>
        /// String fields with DataFormat.Default are written as length-prefixed UTF-8. For example,
        /// a 5-character ASCII value takes 1 tag byte, 1 length byte and 5 data bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"klsso", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string klsso
        {
            get { return _klsso; }
            set { _klsso = value; }
        }
        private int _server_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"server_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int server_id
        {
            get { return _server_id; }
            set { _server_id = value; }
        }
        private string _platform = "";
        [ProtoMember(3, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        private string _package_name = "";
        [ProtoMember(4, IsRequired = false, Name=@"package_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string package_name
        {
            get { return _package_name; }
            set { _package_name = value; }
        }
        private int _os_type = default(int);
        /// <summary>
        /// os_type, channel_type and lang are plain varints. A value of 2 takes one byte after the
        /// tag, while a negative code such as -1 takes ten, because TwosComplement sign-extends it
        /// to 64 bits.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"os_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int os_type
        {
            get { return _os_type; }
            set { _os_type = value; }
        }
        private int _channel_type = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"channel_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int channel_type
        {
            get { return _channel_type; }
            set { _channel_type = value; }
        }
        private int _lang = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"lang", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        private string _device = "";
        [ProtoMember(8, IsRequired = false, Name=@"device", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string device
        {
            get { return _device; }
            set { _device = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
