/*
 * Answers a set-signature request with ret, the section id and the signature text, under tags 1 to
 * 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_SetSignatureReponse")]
    public class MagicWeaponPve_SetSignatureReponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private string _signature = "";
        /// <summary>
        /// The signature is written as length-prefixed UTF-8, so its byte length, not its character
        /// count, sets the size. A 10-character ASCII signature takes 10 data bytes, while
        /// characters outside ASCII take two to four bytes each.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"signature", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
