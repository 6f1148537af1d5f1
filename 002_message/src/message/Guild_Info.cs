/*
 * Holds a guild in detail as a protobuf-net contract: a nested Guild_Base_info, a build value, a
 * list of Guild_Building entries, a pos value and a self_construct_value. Guild_CreateResponse and
 * Guild_GetInfoResponse both embed it as their info field. Changing its field numbers therefore
 * changes the encoding of both messages.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_Info")]
    [global::System.Serializable]
    public class Guild_Info : global::ProtoBuf.IExtensible
    {
        public Guild_Info() { }

        /// <summary>
        /// base_info is a nested message and is null when field 1 is missing. The same
        /// Guild_Base_info type also backs Guild_Listinfo, so the id, name, level, member count and
        /// notice are defined in one place.
        /// </summary>
        private Guild_Base_info _base_info = default(Guild_Base_info);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_Base_info base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }

        private int _guild_build_value = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_build_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_build_value
        {
            get { return _guild_build_value; }
            set { _guild_build_value = value; }
        }
        /// <summary>
        /// Each building is written as a length-prefixed sub-message under field 3, in list order.
        /// The list is never null, even when no building was sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Guild_Building> _buildings = new global::System.Collections.Generic.List<Guild_Building>();
        [global::ProtoBuf.ProtoMember(3, Name = @"buildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Guild_Building> buildings
        {
            get { return _buildings; }
        }

        private int _pos = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Like the other ints here, it defaults to zero and zero is not encoded. A zero value and
        /// an absent field 5 look the same to the reader.
        /// </summary>
        private int _self_construct_value = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"self_construct_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int self_construct_value
        {
            get { return _self_construct_value; }
            set { _self_construct_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
