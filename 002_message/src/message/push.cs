/*
 * Two push message contracts for protobuf-net. Push_Base pairs an opaque byte payload with an
 * unsigned type number and a long, and Push_Ping carries two unsigned integers. Every member is
 * required, so each is written even when zero. Neither class decodes or checks its contents.
 */
using System;
using ProtoBuf;

namespace message
{
    [ProtoContract(Name = "Push_Base")]
    [Serializable]
    public class Push_Base : IExtensible
    {
        private uint _type;
        private byte[] _data;
        private long _v;
        private IExtension extensionObject;

        public Push_Base() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// A uint with TwosComplement is a plain unsigned varint: a type of 300 encodes as key 08
        /// followed by AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Written as a length-delimited field with key 12 that holds the raw bytes unchanged; this
        /// class does not parse them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Encoded as a 64-bit varint, so small non-negative values stay short while negative ones
        /// take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"v", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long v
        {
            get { return _v; }
            set { _v = value; }
        }
    }

    [ProtoContract(Name = "Push_Ping")]
    [Serializable]
    public class Push_Ping : IExtensible
    {
        private uint _serverTime;
        private uint _channel;
        private IExtension extensionObject;

        public Push_Ping() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Both fields are required unsigned varints, so a zero still produces its key followed by
        /// a 00 byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
    }
}
