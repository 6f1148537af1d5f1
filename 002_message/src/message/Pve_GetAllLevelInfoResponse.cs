/*
 * Protobuf response that holds only an integer result at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_GetAllLevelInfoResponse")]
    public class Pve_GetAllLevelInfoResponse : IExtensible
    {
        /// <summary>
        /// A result of 0 equals the DefaultValue and is omitted. An all-default response therefore
        /// serializes to zero bytes and deserializes back to a result of 0; a negative result would
        /// take ten bytes.
        /// </summary>
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
