/*
 * Defines a protobuf-net request that wraps one Match_Result as field 1, written as a
 * length-delimited nested message with tag byte 0x0A. A null result is not written and reads back
 * as null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_endAttackRequest")]
    public class Monster_endAttackRequest : IExtensible
    {
        private Match_Result _result = null;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
