/*
 * Holds four int fields of a protobuf-net response under tags 1 to 4, each a varint that is
 * skipped when zero. It shares the ret and current_level tags with the gold-reset response, but
 * its tag 3 is left_reset_times, so the two messages are not interchangeable.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_ResetResponse")]
    public class Tower_ResetResponse : IExtensible
    {
        private int _ret = default(int);
        /// <summary>
        /// DefaultValue 0 with IsRequired false means a zero ret is never written; a reader sees it
        /// absent and keeps the zero initializer.
        /// </summary>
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
        private int _left_reset_times = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"left_reset_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_reset_times
        {
            get { return _left_reset_times; }
            set { _left_reset_times = value; }
        }
        private int _left_times = default(int);
        /// <summary>
        /// left_times sits at tag 4 here but at tag 5 in Tower_GoldResetResponse, so code that
        /// reads both must not share tag numbers.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"left_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_times
        {
            get { return _left_times; }
            set { _left_times = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
