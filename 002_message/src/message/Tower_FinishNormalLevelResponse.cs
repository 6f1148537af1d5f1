/*
 * Defines a reply with six optional integers and one optional nested message. Integers equal to 0
 * and a null mystic_level are skipped when writing. A receiver cannot separate an explicit 0 from
 * a missing field, or an absent nested message from a null one.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_FinishNormalLevelResponse")]
    public class Tower_FinishNormalLevelResponse : IExtensible
    {
        /// <summary>
        /// Tag 1. A missing ret reads as 0.
        /// </summary>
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
        /// <summary>
        /// finish_level is a separate tag-3 int from current_level at tag 2. Both default to 0
        /// independently.
        /// </summary>
        private int _finish_level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"finish_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int finish_level
        {
            get { return _finish_level; }
            set { _finish_level = value; }
        }
        private int _silver = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private int _general_soul = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"general_soul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int general_soul
        {
            get { return _general_soul; }
            set { _general_soul = value; }
        }
        /// <summary>
        /// left_cur_level_times uses tag 6 here but tag 4 in the tower info reply, so the tag
        /// numbers differ between the messages.
        /// </summary>
        private int _left_cur_level_times = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"left_cur_level_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_cur_level_times
        {
            get { return _left_cur_level_times; }
            set { _left_cur_level_times = value; }
        }
        /// <summary>
        /// A single nested message, null by default and written only when set. The info reply
        /// carries the same type as a repeated list under tag 11.
        /// </summary>
        private Tower_MysticLevelInfo _mystic_level = null;
        [ProtoMember(7, IsRequired = false, Name=@"mystic_level", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Tower_MysticLevelInfo mystic_level
        {
            get { return _mystic_level; }
            set { _mystic_level = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily keeps fields this contract does not declare, so they are written back unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
