/*
 * Request message naming a replay by replayId and ownerId, plus a replayFrom int.
 * Chat_GetReplayResponse has replayId and replayFrom fields next to the replay bytes.
 * Chat_SendReplayRequest uses the same three fields together with a channel.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_GetReplayRequest")]
    public class Chat_GetReplayRequest : IExtensible
    {
        /// <summary>
        /// Both ids are 64-bit, while replayFrom is a 32-bit int; a value of 0 in any of them is
        /// not written.
        /// </summary>
        private long _replayId = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"replayId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long replayId
        {
            get { return _replayId; }
            set { _replayId = value; }
        }
        private long _ownerId = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"ownerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long ownerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }
        private int _replayFrom = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"replayFrom", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int replayFrom
        {
            get { return _replayFrom; }
            set { _replayFrom = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
