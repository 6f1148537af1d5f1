/*
 * Defines a request/response pair: the request sends one int flag, and the response returns an int
 * ret plus four repeated int lists. The lists are read-only properties backed by lists created at
 * construction, so they are never null, and deserialization appends into them rather than
 * replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"CardView_QueryInfoRequest")]
    public class CardView_QueryInfoRequest : IExtensible
    {
        private int _flag;

        private IExtension extensionObject;

        /// <summary>
        /// Zero is the default and is not serialized; with TwosComplement a negative flag is a
        /// plain varint and costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"CardView_QueryInfoResponse")]
    public class CardView_QueryInfoResponse : IExtensible
    {
        private int _ret;
        /// <summary>
        /// Repeated fields are not packed because IsPacked is not set, so each element goes out
        /// with its own tag: has_generals [5, 7] becomes 0x10 0x05 0x10 0x07. An empty list writes
        /// nothing.
        /// </summary>
        private readonly List<int> _has_generals = new List<int>();
        private readonly List<int> _has_equips = new List<int>();
        private readonly List<int> _has_treasures = new List<int>();
        private readonly List<int> _has_magic_weapons = new List<int>();

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// No setter: callers fill the list through Add, and reading into an instance that already
        /// holds entries appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"has_generals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> has_generals
        {
            get { return _has_generals; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"has_equips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> has_equips
        {
            get { return _has_equips; }
        }

        [global::ProtoBuf.ProtoMember(4, Name = @"has_treasures", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> has_treasures
        {
            get { return _has_treasures; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"has_magic_weapons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> has_magic_weapons
        {
            get { return _has_magic_weapons; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
