/*
 * A protobuf-net request with one optional int, time, as field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetWhatHappeningRequest")]
    public class Guild_GetWhatHappeningRequest : IExtensible
    {
        private int _time;
        private IExtension extensionObject;

        public Guild_GetWhatHappeningRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// A time of 0 equals the default and is omitted, leaving the message body empty. A
        /// negative value would take ten bytes, because TwosComplement sign-extends to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
    }
}
