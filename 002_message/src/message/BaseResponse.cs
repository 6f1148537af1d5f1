/*
 * Defines a protobuf-net response message with an int ret at field 1, a byte array data at field 2
 * and an int guid_step at field 3, all optional. Zero ints and a null array are left off the wire,
 * so a reader cannot tell an omitted field from one sent at its default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"BaseResponse")]
    public class BaseResponse : IExtensible
    {
        private int _ret;
        private byte[] _data;
        private int _guid_step;

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Raw bytes, written as a length-delimited field with no interpretation by this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guid_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guid_step
        {
            get { return _guid_step; }
            set { _guid_step = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
