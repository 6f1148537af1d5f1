/*
 * Defines a protobuf-net request carrying one int start_time as field 1. A start_time of 0 is not
 * written, so the receiver gets the same bytes as for an unset field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_refreshMonsterInfoRequest")]
    public class Monster_refreshMonsterInfoRequest : IExtensible
    {
        private int _start_time = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
