/*
 * Request message for sending chat text: a uint channel, a clientId, the content string and a
 * target given by toId and toName. Chat_SayResponse has clientId and toId fields of the same
 * types, but no content or toName.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_SayRequest")]
    public class Chat_SayRequest : IExtensible
    {
        /// <summary>
        /// channel is unsigned, so it is written as the plain varint of the uint value; 0 is the
        /// default and is omitted.
        /// </summary>
        private uint _channel = default(uint);
        [ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private int _clientId = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"clientId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int clientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }
        /// <summary>
        /// The strings start as "" rather than null, and "" equals the default so it is not
        /// written. A decoded message keeps "" here when the field is absent, so content is null
        /// only if a caller sets it so.
        /// </summary>
        private string _content = "";
        [ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private long _toId = default(long);
        [ProtoMember(4, IsRequired = false, Name=@"toId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long toId
        {
            get { return _toId; }
            set { _toId = value; }
        }
        private string _toName = "";
        [ProtoMember(5, IsRequired = false, Name=@"toName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string toName
        {
            get { return _toName; }
            set { _toName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
