/*
 * Returns ret under tag 1 and a 64-bit replay_id under tag 2. Both are optional varints omitted
 * when 0, so a replay_id of 0 cannot be told apart from one that was never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_FinishChallengeFriendResponse")]
    public class Friends_FinishChallengeFriendResponse : IExtensible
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
        /// The value is stored as a long under TwosComplement, so any negative value costs ten
        /// bytes on the wire.
        /// </summary>
        private long _replay_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"replay_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long replay_id
        {
            get { return _replay_id; }
            set { _replay_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
