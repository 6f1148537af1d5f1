/*
 * Holds a guild_id and an int apply as two optional protobuf-net fields. Guild_JoinApplyResponse
 * has fields with the same names, placed after its required ret.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_JoinApplyRequest")]
    [global::System.Serializable]
    public class Guild_JoinApplyRequest : global::ProtoBuf.IExtensible
    {
        public Guild_JoinApplyRequest() { }

        private int _guild_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// apply is an int, not a bool, so any value can be sent. Zero is the default and is left
        /// out, so a request with apply zero carries only guild_id.
        /// </summary>
        private int _apply = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"apply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
