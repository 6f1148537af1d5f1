/*
 * Defines a reply with ten optional integers under tags 1 to 10 and a repeated list of nested
 * level entries under tag 11. Each integer defaults to 0 and is skipped on write when it is 0, so
 * absent and zero are indistinguishable to the reader. The list is readonly and never null.
 * Decoding appends one entry per tag-11 occurrence, in wire order. Tag numbers here do not match
 * the same-named fields in other tower messages; for example, left_cur_level_times is tag 4 here
 * but tag 6 in the finish reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_GetTowerInfoResponse")]
    public class Tower_GetTowerInfoResponse : IExtensible
    {
        /// <summary>
        /// Tag 1. It reads back as 0 when absent.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Tag 2. Its default 0 is omitted.
        /// </summary>
        private int _current_level = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"current_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        /// <summary>
        /// max_level is a separate tag-3 int. Nothing here enforces any relation between it and
        /// current_level.
        /// </summary>
        private int _max_level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"max_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int max_level
        {
            get { return _max_level; }
            set { _max_level = value; }
        }
        private int _left_cur_level_times = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"left_cur_level_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_cur_level_times
        {
            get { return _left_cur_level_times; }
            set { _left_cur_level_times = value; }
        }
        /// <summary>
        /// Tag 5, default 0. Negative values are legal ints and encode as 10-byte varints.
        /// </summary>
        private int _left_reset_times = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"left_reset_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_reset_times
        {
            get { return _left_reset_times; }
            set { _left_reset_times = value; }
        }
        /// <summary>
        /// The buy_* fields at tags 6 to 8 are independent ints, each omitted when 0.
        /// </summary>
        private int _buy_challenge_times = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"buy_challenge_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_challenge_times
        {
            get { return _buy_challenge_times; }
            set { _buy_challenge_times = value; }
        }
        private int _buy_mystic_times = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"buy_mystic_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_mystic_times
        {
            get { return _buy_mystic_times; }
            set { _buy_mystic_times = value; }
        }
        private int _buy_reset_times = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"buy_reset_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buy_reset_times
        {
            get { return _buy_reset_times; }
            set { _buy_reset_times = value; }
        }
        /// <summary>
        /// Tag 9, default 0.
        /// </summary>
        private int _multi_level = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"multi_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int multi_level
        {
            get { return _multi_level; }
            set { _multi_level = value; }
        }
        /// <summary>
        /// A 32-bit int at tag 10. Any value from int.MinValue to int.MaxValue round-trips, and 0
        /// is not written.
        /// </summary>
        private int _multi_end_time = default(int);
        [ProtoMember(10, IsRequired = false, Name=@"multi_end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int multi_end_time
        {
            get { return _multi_end_time; }
            set { _multi_end_time = value; }
        }
        /// <summary>
        /// protobuf-net adds decoded entries to this existing list. Merging into a populated
        /// instance appends rather than replaces, and an empty list writes nothing.
        /// </summary>
        private readonly List<Tower_MysticLevelInfo> _mystic_levels = new List<Tower_MysticLevelInfo>();
        [ProtoMember(11, Name=@"mystic_levels", DataFormat = DataFormat.Default)]
        public List<Tower_MysticLevelInfo> mystic_levels
        {
            get { return _mystic_levels; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Holds unknown fields so they survive a read and re-write. The store is created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
