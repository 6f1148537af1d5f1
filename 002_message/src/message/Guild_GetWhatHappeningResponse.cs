/*
 * A protobuf-net reply pairing a required result code with a repeated list of Guild_Record
 * messages at field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetWhatHappeningResponse")]
    public class Guild_GetWhatHappeningResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Readonly and created with the instance, so records is never null and an empty list sends
        /// nothing. protobuf-net appends each decoded record through the getter, in wire order.
        /// </summary>
        private readonly List<Guild_Record> _records = new List<Guild_Record>();
        private IExtension extensionObject;

        public Guild_GetWhatHappeningResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Guild_Record> records
        {
            get { return _records; }
        }
    }
}
