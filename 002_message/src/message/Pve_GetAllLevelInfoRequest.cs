/*
 * Protobuf request with a single integer field, fix, at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_GetAllLevelInfoRequest")]
    public class Pve_GetAllLevelInfoRequest : IExtensible
    {
        /// <summary>
        /// Left at 0, the field is not written, so the serialized request is empty. A negative
        /// value costs ten bytes under TwosComplement varint encoding.
        /// </summary>
        private int _fix = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"fix", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int fix
        {
            get { return _fix; }
            set { _fix = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
