/*
 * Holds a single lookup string, name, as field 1 of a protobuf-net contract with no other data.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_GetByNameRequest")]
    [global::System.Serializable]
    public class Guild_GetByNameRequest : global::ProtoBuf.IExtensible
    {
        public Guild_GetByNameRequest() { }

        /// <summary>
        /// The field is initialised to an empty string, so the getter does not return null on a
        /// fresh instance. Because the member is optional, an unchanged value is not written.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
