/*
 * Holds four int fields and a repeated list of Tower_MysticLevelInfo entries for one protobuf-net
 * response. Ints are varints skipped when zero, and each list element is encoded as its own
 * length-prefixed nested message under tag 5. level_count is a separate field; nothing here ties
 * it to the number of list entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_StopMultiLevelResponse")]
    public class Tower_StopMultiLevelResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _current_level = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"current_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        private int _left_cur_level_times = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"left_cur_level_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_cur_level_times
        {
            get { return _left_cur_level_times; }
            set { _left_cur_level_times = value; }
        }
        private int _level_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"level_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level_count
        {
            get { return _level_count; }
            set { _level_count = value; }
        }
        /// <summary>
        /// The list is created once and the property has no setter, so callers fill it with Add,
        /// and protobuf-net appends decoded entries to it; merging into an object that already has
        /// entries keeps the old ones.
        /// </summary>
        private readonly List<Tower_MysticLevelInfo> _mystic_levels = new List<Tower_MysticLevelInfo>();
        /// <summary>
        /// Repeated tag 5 has no IsRequired or DefaultValue: an empty list writes no bytes, and
        /// three entries write tag 5 three times.
        /// </summary>
        [ProtoMember(5, Name=@"mystic_levels", DataFormat = DataFormat.Default)]
        public List<Tower_MysticLevelInfo> mystic_levels
        {
            get { return _mystic_levels; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
