/*
 * Protobuf response that echoes section_id and npc_id (tags 2 and 3) alongside a result, a
 * challenge_count, an optional nested left_res and a need_refresh. Integer fields at 0 and a null
 * left_res are left off the wire. On the receiving side they read back unchanged as 0 and null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_ResetNpcChallengeCountResponse")]
    public class Pve_ResetNpcChallengeCountResponse : IExtensible
    {
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private int _npc_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        /// <summary>
        /// A challenge_count of 0 cannot be told apart from an absent field, because both read back
        /// as 0.
        /// </summary>
        private int _challenge_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int challenge_count
        {
            get { return _challenge_count; }
            set { _challenge_count = value; }
        }
        /// <summary>
        /// The only reference-typed member. It starts null and is omitted when null, so consumers
        /// must null-check it after deserialization.
        /// </summary>
        private Common_RewardInfo _left_res = null;
        [ProtoMember(5, IsRequired = false, Name=@"left_res", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo left_res
        {
            get { return _left_res; }
            set { _left_res = value; }
        }
        /// <summary>
        /// Tag 6 gives the key byte 0x30, so need_refresh 1 is written as 30 01.
        /// </summary>
        private int _need_refresh = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"need_refresh", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int need_refresh
        {
            get { return _need_refresh; }
            set { _need_refresh = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
