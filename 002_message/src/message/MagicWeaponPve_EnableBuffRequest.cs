/*
 * Asks to enable one buff, named by buff_id under tag 1. A buff_id of 0 is not written, so the
 * encoded request is then empty and the receiver reads 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_EnableBuffRequest")]
    public class MagicWeaponPve_EnableBuffRequest : IExtensible
    {
        private int _buff_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int buff_id
        {
            get { return _buff_id; }
            set { _buff_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
