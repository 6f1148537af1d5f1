/*
 * Defines a protobuf-net message of four optional integers under tags 1 to 4, followed by a
 * repeated list of Common_RewardInfo under tag 5. Each integer is skipped on write when it is 0
 * and reads back as 0 when absent. Unlike Cultivation_GetHighQualitySpiritResponse, it carries
 * left_silver where that type has left_gold, and actual_count where that type has count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Cultivation_GetSpiritResponse")]
    public class Cultivation_GetSpiritResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _actual_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"actual_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int actual_count
        {
            get { return _actual_count; }
            set { _actual_count = value; }
        }
        private int _curr_spirit_level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"curr_spirit_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int curr_spirit_level
        {
            get { return _curr_spirit_level; }
            set { _curr_spirit_level = value; }
        }
        /// <summary>
        /// Tag 4: a value of 250 goes out as 0x20 0xFA 0x01, because the varint spends two bytes on
        /// anything from 128 up.
        /// </summary>
        private int _left_silver = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"left_silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_silver
        {
            get { return _left_silver; }
            set { _left_silver = value; }
        }
        /// <summary>
        /// This read-only list is filled by appending during deserialization. Each
        /// Common_RewardInfo is written as a length-delimited record with key byte 0x2A
        /// ((5&lt;&lt;3)|2).
        /// </summary>
        private readonly List<Common_RewardInfo> _spirits = new List<Common_RewardInfo>();
        [ProtoMember(5, Name=@"spirits", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> spirits
        {
            get { return _spirits; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
