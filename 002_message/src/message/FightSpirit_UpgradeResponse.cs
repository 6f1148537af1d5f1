/*
 * Reports ret, main_id, main_level and main_exp as optional integers under tags 1 to 4, plus a
 * repeated list of integer material_ids under tag 5. Zero-valued integers are left out on write
 * and read back as 0 when absent. The list has no setter and starts empty, so protobuf-net fills
 * it by appending, and it is written unpacked, with one key per id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"FightSpirit_UpgradeResponse")]
    public class FightSpirit_UpgradeResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _main_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"main_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_id
        {
            get { return _main_id; }
            set { _main_id = value; }
        }
        private int _main_level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"main_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_level
        {
            get { return _main_level; }
            set { _main_level = value; }
        }
        /// <summary>
        /// A main_exp of 300 takes two varint bytes, 0xAC 0x02.
        /// </summary>
        private int _main_exp = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"main_exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_exp
        {
            get { return _main_exp; }
            set { _main_exp = value; }
        }
        /// <summary>
        /// Ids 11 and 12 serialize as 0x28 0x0B 0x28 0x0C, with key byte (5&lt;&lt;3)|0 before each
        /// value.
        /// </summary>
        private readonly List<int> _material_ids = new List<int>();
        [ProtoMember(5, Name=@"material_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> material_ids
        {
            get { return _material_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
