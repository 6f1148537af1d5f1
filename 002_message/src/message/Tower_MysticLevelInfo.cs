/*
 * Describes one entry of the mystic_levels list in Tower_StopMultiLevelResponse as six int fields
 * under protobuf-net tags 1 to 6. Each is a varint that is omitted when zero, so a receiver cannot
 * tell a zero value from a missing one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_MysticLevelInfo")]
    public class Tower_MysticLevelInfo : IExtensible
    {
        private int _seq_id = default(int);
        /// <summary>
        /// TwosComplement writes the raw varint: 300 takes two bytes, 0xAC 0x02, while a negative
        /// value such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }
        private int _mystic_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"mystic_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mystic_id
        {
            get { return _mystic_id; }
            set { _mystic_id = value; }
        }
        private int _mystic_type = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"mystic_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mystic_type
        {
            get { return _mystic_type; }
            set { _mystic_type = value; }
        }
        private int _level_id = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"level_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        private int _end_time = default(int);
        /// <summary>
        /// end_time is a 32-bit int like the other fields, so it has the same range and
        /// zero-means-absent rule; this class fixes no unit or epoch for it.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private int _left_times = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"left_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_times
        {
            get { return _left_times; }
            set { _left_times = value; }
        }
        /// <summary>
        /// Preserves unknown tags read from the wire so they are written back out when this entry
        /// is re-encoded.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
