/*
 * Holds three int fields of a protobuf-net response: ret, des_level and end_time under tags 1 to
 * 3. Each is a varint and is omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_StartMultiLevelResponse")]
    public class Tower_StartMultiLevelResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _des_level = default(int);
        /// <summary>
        /// Uses tag 2 here, while the matching request sends des_level at tag 1; the numbers are
        /// set per message, not shared across them.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"des_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int des_level
        {
            get { return _des_level; }
            set { _des_level = value; }
        }
        private int _end_time = default(int);
        /// <summary>
        /// A 32-bit int, so it holds values up to 2147483647; larger values cannot be carried.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
