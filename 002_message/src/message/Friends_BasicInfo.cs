/*
 * Describes one entry as a 64-bit id, a string name and four integers (level, vip, power and mid)
 * under tags 1 to 6. Friends_AddBlackListResponse carries it as a single value and
 * Friends_GetBlackListResponse as list elements. Every member is optional: protobuf-net writes a
 * number only when it differs from 0, and writes name only when it differs from the empty string
 * it starts as.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_BasicInfo")]
    public class Friends_BasicInfo : IExtensible
    {
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// name is written as length-prefixed UTF-8 under key byte 0x12 ((2&lt;&lt;3)|2), so the
        /// two-character name ab goes out as 0x12 0x02 0x61 0x62.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _vip = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _power = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private int _mid = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
