/*
 * Reports ret, equip_id, level, consume_silver and silver as optional integers under tags 1 to 5,
 * followed by a repeated list of Equip_UpLevelInfo messages under tag 6. Every integer equal to 0
 * is dropped on write, so an equip_id of 0 and a missing equip_id look the same to a reader. The
 * list is get-only and starts empty: protobuf-net appends each element it reads, and deserializing
 * into an instance that already holds entries keeps the old ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_StrenthEquipResponse")]
    public class Equip_StrenthEquipResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _equip_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _consume_silver = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"consume_silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_silver
        {
            get { return _consume_silver; }
            set { _consume_silver = value; }
        }
        private int _silver = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        /// <summary>
        /// Each Equip_UpLevelInfo goes out length-prefixed behind key byte 0x32 ((6&lt;&lt;3)|2).
        /// One element with up_level 2 is written as 0x32 0x02 0x08 0x02.
        /// </summary>
        private readonly List<Equip_UpLevelInfo> _level_info = new List<Equip_UpLevelInfo>();
        [ProtoMember(6, Name=@"level_info", DataFormat = DataFormat.Default)]
        public List<Equip_UpLevelInfo> level_info
        {
            get { return _level_info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
