/*
 * Records one entry as three protobuf-net fields: a member name, a template id and a construct
 * value. Guild_GetHallInfoResponse returns a list of these in its last_infos field.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_ConstructInfo")]
    [global::System.Serializable]
    public class Guild_ConstructInfo : global::ProtoBuf.IExtensible
    {
        public Guild_ConstructInfo() { }

        /// <summary>
        /// The name is written as a length-prefixed UTF-8 string under field 1 unless it equals the
        /// DefaultValue given here.
        /// </summary>
        private string _member_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        private int _template_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        /// <summary>
        /// construct_value defaults to zero. A message that omits field 3 therefore reads back the
        /// same as one that sent zero explicitly.
        /// </summary>
        private int _construct_value = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"construct_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int construct_value
        {
            get { return _construct_value; }
            set { _construct_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
