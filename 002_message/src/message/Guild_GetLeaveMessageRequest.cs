/*
 * Wraps a single optional integer, time, in field 1 of a protobuf-net message; a time of 0 is not
 * written, so an empty message and one with time 0 decode the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Guild_GetLeaveMessageRequest")]
    public class Guild_GetLeaveMessageRequest : IExtensible
    {
        private int _time = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
