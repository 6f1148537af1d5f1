/*
 * Combines a required ret with an optional Guild_Listinfo. A reply therefore carries the list form
 * of a single guild, not the detailed Guild_Info.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_GetByNameResponse")]
    [global::System.Serializable]
    public class Guild_GetByNameResponse : global::ProtoBuf.IExtensible
    {
        public Guild_GetByNameResponse() { }

        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// info stays null when the sender omits field 2. Consumers should test it before reading
        /// its base_info, which may itself be null.
        /// </summary>
        private Guild_Listinfo _info = default(Guild_Listinfo);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_Listinfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
