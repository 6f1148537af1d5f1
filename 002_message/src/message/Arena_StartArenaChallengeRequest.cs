/*
 * Defines a protobuf-net message with a 64-bit oppo_id at tag 1 and two optional ints, is_robot
 * and self_rank, at tags 2 and 3. All three are varint-encoded and omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_StartArenaChallengeRequest")]
    public class Arena_StartArenaChallengeRequest : IExtensible
    {
        /// <summary>
        /// Declared as long, so it covers the same range as Arena_PlayerShowInfo.user_id.
        /// </summary>
        private long _oppo_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"oppo_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long oppo_id
        {
            get { return _oppo_id; }
            set { _oppo_id = value; }
        }
        /// <summary>
        /// An int, not a bool; the class accepts any value and does not interpret it.
        /// </summary>
        private int _is_robot = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"is_robot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_robot
        {
            get { return _is_robot; }
            set { _is_robot = value; }
        }
        private int _self_rank = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"self_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int self_rank
        {
            get { return _self_rank; }
            set { _self_rank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
