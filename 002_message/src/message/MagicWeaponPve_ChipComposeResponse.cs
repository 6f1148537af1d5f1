/*
 * Returns a compose result under tags 1 to 3: a ret code, an optional magicWeapon object and a
 * list of chip items, read and written by protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_ChipComposeResponse")]
    public class MagicWeaponPve_ChipComposeResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private Common_RewardInfo _magicWeapon = null;
        [ProtoMember(2, IsRequired = false, Name=@"magicWeapon", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo magicWeapon
        {
            get { return _magicWeapon; }
            set { _magicWeapon = value; }
        }
        /// <summary>
        /// This list starts empty and cannot be replaced. On read, each chip entry in the stream is
        /// appended here in order, so merging a second payload into the same instance adds to the
        /// earlier entries rather than replacing them.
        /// </summary>
        private readonly List<Item_OneItem> _chip = new List<Item_OneItem>();
        [ProtoMember(3, Name=@"chip", DataFormat = DataFormat.Default)]
        public List<Item_OneItem> chip
        {
            get { return _chip; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
