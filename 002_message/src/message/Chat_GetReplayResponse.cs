/*
 * Reply message for a replay query: a result code, replayId and replayFrom, and the replay itself
 * as a byte array under tag 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_GetReplayResponse")]
    public class Chat_GetReplayResponse : IExtensible
    {
        /// <summary>
        /// ret decodes as 0 both when it was sent as 0 and when it was left out.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private long _replayId = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"replayId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long replayId
        {
            get { return _replayId; }
            set { _replayId = value; }
        }
        private int _replayFrom = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"replayFrom", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int replayFrom
        {
            get { return _replayFrom; }
            set { _replayFrom = value; }
        }
        /// <summary>
        /// replay starts as null, and with a null default nothing is written while it is null.
        /// After decoding, it stays null if tag 4 was absent, so callers must test for null before
        /// reading its length.
        /// </summary>
        private byte[] _replay = null;
        [ProtoMember(4, IsRequired = false, Name=@"replay", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] replay
        {
            get { return _replay; }
            set { _replay = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
