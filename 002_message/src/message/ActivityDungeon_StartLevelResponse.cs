/*
 * Defines a protobuf-net message with an int ret at tag 1 and an optional nested
 * ActivityDungeon_Info at tag 2. Unset tags are skipped on write, and unknown tags are kept in the
 * extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_StartLevelResponse")]
    public class ActivityDungeon_StartLevelResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Null until assigned or decoded. When present, it is written as a length-delimited
        /// submessage even if all of its own fields are zero.
        /// </summary>
        private ActivityDungeon_Info _dungeon_info = null;
        [ProtoMember(2, IsRequired = false, Name=@"dungeon_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ActivityDungeon_Info dungeon_info
        {
            get { return _dungeon_info; }
            set { _dungeon_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
