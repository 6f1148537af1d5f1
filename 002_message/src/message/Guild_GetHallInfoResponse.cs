/*
 * Carries six protobuf-net fields: a required ret, an int pos, a list of Guild_ConstructInfo
 * entries, an int has_join_apply, an int guild_build_value and a list of ints under can_construct.
 * The scalars are optional and are omitted at zero. The two lists have no setter, so the
 * deserializer fills them in place.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_GetHallInfoResponse")]
    [global::System.Serializable]
    public class Guild_GetHallInfoResponse : global::ProtoBuf.IExtensible
    {
        public Guild_GetHallInfoResponse() { }

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// _pos and the two ints after it have no initializer. They still start at zero, which
        /// matches their DefaultValue.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// The list is a read-only reference that lives as long as the message. Each decoded
        /// Guild_ConstructInfo is appended to it, and an empty list writes nothing for field 3.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Guild_ConstructInfo> _last_infos = new global::System.Collections.Generic.List<Guild_ConstructInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"last_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Guild_ConstructInfo> last_infos
        {
            get { return _last_infos; }
        }

        private int _has_join_apply;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"has_join_apply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int has_join_apply
        {
            get { return _has_join_apply; }
            set { _has_join_apply = value; }
        }

        private int _guild_build_value;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"guild_build_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_build_value
        {
            get { return _guild_build_value; }
            set { _guild_build_value = value; }
        }
        /// <summary>
        /// This repeated int is not marked IsPacked, so each element gets its own tag and varint.
        /// For example, the values 3 and 7 encode as four bytes, a one-byte tag and a one-byte
        /// value for each. Negative entries take ten bytes apiece.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _can_construct = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name = @"can_construct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> can_construct
        {
            get { return _can_construct; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
