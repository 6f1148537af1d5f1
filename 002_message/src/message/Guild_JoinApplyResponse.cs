/*
 * Holds a required ret followed by optional guild_id and apply. These are the same two names as in
 * Guild_JoinApplyRequest, but at field numbers 2 and 3.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_JoinApplyResponse")]
    [global::System.Serializable]
    public class Guild_JoinApplyResponse : global::ProtoBuf.IExtensible
    {
        public Guild_JoinApplyResponse() { }

        /// <summary>
        /// ret is required, so it is encoded even at zero. For example, ret 0 still adds two bytes,
        /// tag 0x08 and value 0x00, while guild_id 0 adds none.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        private int _guild_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// apply is field 3 here but field 2 in Guild_JoinApplyRequest. Values must be copied
        /// between the two through the properties, because the wire layouts differ.
        /// </summary>
        private int _apply = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"apply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int apply
        {
            get { return _apply; }
            set { _apply = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
