/*
 * A protobuf-net reply with a required result code and a repeated list of Guild_Listinfo messages
 * at field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_GetRankResponse")]
    public class Guild_GetRankResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Created with the instance and never replaced, so guilds is never null. An empty list
        /// sends nothing, and a reader sees an empty list rather than null.
        /// </summary>
        private readonly List<Guild_Listinfo> _guilds = new List<Guild_Listinfo>();
        private IExtension extensionObject;

        public Guild_GetRankResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Deserializing into an existing instance appends to guilds instead of replacing its
        /// contents.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Guild_Listinfo> guilds
        {
            get { return _guilds; }
        }
    }
}
