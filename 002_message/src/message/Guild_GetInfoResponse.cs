/*
 * Carries five protobuf-net fields: a required ret, an optional detailed Guild_Info, a list of
 * Guild_Listinfo summaries, a list of ints named applys, and an int can_apply_faction_time. info
 * and the lists are independent of each other, so a reply may carry the detailed guild, the
 * summaries, both or neither.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_GetInfoResponse")]
    [global::System.Serializable]
    public class Guild_GetInfoResponse : global::ProtoBuf.IExtensible
    {
        public Guild_GetInfoResponse() { }

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// info stays null when field 2 is absent. Check it before reading base_info or buildings.
        /// </summary>
        private Guild_Info _info = default(Guild_Info);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_Info info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// The property is getter-only, so protobuf-net adds decoded Guild_Listinfo items to the
        /// existing list instead of replacing it. Code that builds a reply fills it with Add, not
        /// assignment.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Guild_Listinfo> _info_list = new global::System.Collections.Generic.List<Guild_Listinfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Guild_Listinfo> info_list
        {
            get { return _info_list; }
        }

        /// <summary>
        /// The ints are written one tag per element, not packed. An empty list sends nothing for
        /// field 4.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _applys = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name = @"applys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> applys
        {
            get { return _applys; }
        }

        private int _can_apply_faction_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"can_apply_faction_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int can_apply_faction_time
        {
            get { return _can_apply_faction_time; }
            set { _can_apply_faction_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
