/*
 * Names a chip compose request by three integer ids (chapter, chip and universal), each written as
 * a protobuf varint under tags 1 to 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_ChipComposeRequest")]
    public class MagicWeaponPve_ChipComposeRequest : IExtensible
    {
        private int _chapter_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chapter_id
        {
            get { return _chapter_id; }
            set { _chapter_id = value; }
        }
        private int _chip_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// Like the other two ids, universal_id defaults to 0 and is omitted when 0. The receiver
        /// therefore gets 0 both when the sender set it to 0 and when it never set it, and the
        /// encoding holds no separate marker for either case.
        /// </summary>
        private int _universal_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"universal_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int universal_id
        {
            get { return _universal_id; }
            set { _universal_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
