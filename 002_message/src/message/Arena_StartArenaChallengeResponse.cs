/*
 * Defines a protobuf-net message that spreads scalars, two optional nested messages and two
 * repeated lists across tags 1 to 8. oppo holds a Common_PvpUserInfo and robot holds an
 * Arena_RobotInfo. The players and robots lists reuse the element types of
 * Arena_EnterArenaResponse. Defaults are skipped on write, and tags this class does not know are
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_StartArenaChallengeResponse")]
    public class Arena_StartArenaChallengeResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _cur_rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"cur_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cur_rank
        {
            get { return _cur_rank; }
            set { _cur_rank = value; }
        }
        /// <summary>
        /// Null when tag 3 is absent. Nothing in this class requires exactly one of oppo and robot
        /// to be set, so both, either or neither can arrive.
        /// </summary>
        private Common_PvpUserInfo _oppo = null;
        [ProtoMember(3, IsRequired = false, Name=@"oppo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_PvpUserInfo oppo
        {
            get { return _oppo; }
            set { _oppo = value; }
        }
        private Arena_RobotInfo _robot = null;
        [ProtoMember(4, IsRequired = false, Name=@"robot", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Arena_RobotInfo robot
        {
            get { return _robot; }
            set { _robot = value; }
        }
        /// <summary>
        /// Getter-only lists that are reused across decodes accumulate entries, because
        /// protobuf-net appends when merging into an existing instance.
        /// </summary>
        private readonly List<Arena_PlayerShowInfo> _players = new List<Arena_PlayerShowInfo>();
        [ProtoMember(5, Name=@"players", DataFormat = DataFormat.Default)]
        public List<Arena_PlayerShowInfo> players
        {
            get { return _players; }
        }
        private readonly List<Arena_RobotInfo> _robots = new List<Arena_RobotInfo>();
        [ProtoMember(6, Name=@"robots", DataFormat = DataFormat.Default)]
        public List<Arena_RobotInfo> robots
        {
            get { return _robots; }
        }
        private int _endurance = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"endurance", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int endurance
        {
            get { return _endurance; }
            set { _endurance = value; }
        }
        /// <summary>
        /// endurance and last_update_endur are independent 32-bit ints; this class enforces no unit
        /// and no relation between them.
        /// </summary>
        private int _last_update_endur = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"last_update_endur", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int last_update_endur
        {
            get { return _last_update_endur; }
            set { _last_update_endur = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
