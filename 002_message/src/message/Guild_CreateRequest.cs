/*
 * Holds one string, guild_name, as field 1 of a protobuf-net contract. Apart from the extension
 * slot, the class has no other state.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_CreateRequest")]
    [global::System.Serializable]
    public class Guild_CreateRequest : global::ProtoBuf.IExtensible
    {
        public Guild_CreateRequest() { }

        /// <summary>
        /// The name starts empty, not null. Because the property is optional, a name left unchanged
        /// is not encoded, and a reader that finds no field 1 keeps the initial value.
        /// </summary>
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
