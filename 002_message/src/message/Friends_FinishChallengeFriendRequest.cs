/*
 * Sends friend_id as an optional 64-bit varint under tag 1, a Match_Result message under tag 2 and
 * a raw byte array under tag 3. The result and replay members start null and are skipped while
 * null, so a receiver sees them as null when they were never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_FinishChallengeFriendRequest")]
    public class Friends_FinishChallengeFriendRequest : IExtensible
    {
        private long _friend_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long friend_id
        {
            get { return _friend_id; }
            set { _friend_id = value; }
        }
        private Match_Result _result = null;
        [ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// replay is written length-prefixed exactly as it stands; protobuf-net does not look
        /// inside its contents.
        /// </summary>
        private byte[] _replay = null;
        [ProtoMember(3, IsRequired = false, Name=@"replay", DataFormat = DataFormat.Default)]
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
