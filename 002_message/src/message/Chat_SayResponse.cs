/*
 * Reply message with a result code, the clientId and the 64-bit toId. It has no content field, so
 * the chat text is not part of the reply.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_SayResponse")]
    public class Chat_SayResponse : IExtensible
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
        /// clientId is a 32-bit int here as in Chat_SayRequest, so values copied between the two
        /// need no conversion.
        /// </summary>
        private int _clientId = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"clientId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int clientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }
        /// <summary>
        /// toId stays 0 after decoding when the field is absent.
        /// </summary>
        private long _toId = default(long);
        [ProtoMember(3, IsRequired = false, Name=@"toId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long toId
        {
            get { return _toId; }
            set { _toId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
