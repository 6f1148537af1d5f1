/*
 * Sends a text info in field 1 and an integer time in field 2 as a protobuf-net message. The
 * string goes out as its UTF-8 length followed by its bytes; an info of "" and a time of 0 are
 * both left off the wire because they equal their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Guild_LeaveMessageRequest")]
    public class Guild_LeaveMessageRequest : IExtensible
    {
        private string _info = "";
        [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _time = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
