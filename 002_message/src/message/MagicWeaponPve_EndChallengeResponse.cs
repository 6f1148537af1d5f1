/*
 * Returns the result of ending a challenge under tags 1 to 7: ret, section and npc ids, a score, a
 * list of rewards and two optional nested objects for user boss and rand info. protobuf-net writes
 * members by tag, skipping zero scalars, null objects and an empty reward list. A receiver must
 * therefore treat rewards as possibly empty and the two objects as possibly null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_EndChallengeResponse")]
    public class MagicWeaponPve_EndChallengeResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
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
        private int _score = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// The list has no setter and is never null. Deserialization adds each reward entry to it
        /// in stream order, so a reply with three entries yields Count == 3 and one with none
        /// yields an empty list.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(5, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private MagicWeaponPve_UserBoss _user_boss = null;
        [ProtoMember(6, IsRequired = false, Name=@"user_boss", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MagicWeaponPve_UserBoss user_boss
        {
            get { return _user_boss; }
            set { _user_boss = value; }
        }
        /// <summary>
        /// This is independent of user_boss: either, both or neither may be present, since each is
        /// skipped on write only when null.
        /// </summary>
        private MagicWeaponPve_RandSectionInfo _rand_info = null;
        [ProtoMember(7, IsRequired = false, Name=@"rand_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MagicWeaponPve_RandSectionInfo rand_info
        {
            get { return _rand_info; }
            set { _rand_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
