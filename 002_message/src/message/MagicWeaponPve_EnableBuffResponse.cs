/*
 * Answers an enable-buff request with a ret code, a buff object and a gold amount, under tags 1 to
 * 3 for protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_EnableBuffResponse")]
    public class MagicWeaponPve_EnableBuffResponse : IExtensible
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
        /// This is null by default and skipped on write when null, so a reply without a buff
        /// deserializes with buff == null and must be checked before use.
        /// </summary>
        private MagicWeaponPve_BuffInfo _buff = null;
        [ProtoMember(2, IsRequired = false, Name=@"buff", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MagicWeaponPve_BuffInfo buff
        {
            get { return _buff; }
            set { _buff = value; }
        }
        /// <summary>
        /// gold is a 32-bit signed int, so it holds values only up to 2147483647.
        /// </summary>
        private int _gold = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
