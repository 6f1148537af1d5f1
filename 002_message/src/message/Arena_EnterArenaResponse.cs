/*
 * Defines a protobuf-net message with five optional ints at tags 1 to 5, followed by two repeated
 * lists: Arena_PlayerShowInfo at tag 6 and Arena_RobotInfo at tag 7. Both element types are nested
 * contracts declared in this document. Scalars equal to zero are omitted on write. Tags a peer
 * sends that this class does not know are kept through IExtensible, so a round trip keeps them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_EnterArenaResponse")]
    public class Arena_EnterArenaResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _best_rank = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"best_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int best_rank
        {
            get { return _best_rank; }
            set { _best_rank = value; }
        }
        /// <summary>
        /// double_begin and double_end are independent ints; the class does not check that begin is
        /// at most end.
        /// </summary>
        private int _double_begin = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"double_begin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int double_begin
        {
            get { return _double_begin; }
            set { _double_begin = value; }
        }
        private int _double_end = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"double_end", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int double_end
        {
            get { return _double_end; }
            set { _double_end = value; }
        }
        /// <summary>
        /// The two lists use separate tags, and nothing ties their lengths or order together;
        /// either may be empty.
        /// </summary>
        private readonly List<Arena_PlayerShowInfo> _players = new List<Arena_PlayerShowInfo>();
        [ProtoMember(6, Name=@"players", DataFormat = DataFormat.Default)]
        public List<Arena_PlayerShowInfo> players
        {
            get { return _players; }
        }
        /// <summary>
        /// The list is read-only, so deserializing into a reused response appends new robots to any
        /// left from before. Create a fresh instance or call Clear first.
        /// </summary>
        private readonly List<Arena_RobotInfo> _robots = new List<Arena_RobotInfo>();
        [ProtoMember(7, Name=@"robots", DataFormat = DataFormat.Default)]
        public List<Arena_RobotInfo> robots
        {
            get { return _robots; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
