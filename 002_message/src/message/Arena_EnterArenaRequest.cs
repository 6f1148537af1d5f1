/*
 * Defines a protobuf-net message with one optional int, cur_rank, at tag 1. A value of 0 is the
 * declared default and is left off the wire, so it decodes the same as an unset field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_EnterArenaRequest")]
    public class Arena_EnterArenaRequest : IExtensible
    {
        private int _cur_rank = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"cur_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cur_rank
        {
            get { return _cur_rank; }
            set { _cur_rank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
