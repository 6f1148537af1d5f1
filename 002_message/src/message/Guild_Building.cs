/*
 * Pairs a building type with its level as a two-field protobuf-net contract. Guild_Info keeps a
 * list of these in its buildings field.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_Building")]
    [global::System.Serializable]
    public class Guild_Building : global::ProtoBuf.IExtensible
    {
        public Guild_Building() { }

        /// <summary>
        /// Both ints use TwosComplement, the plain varint form. Small non-negative values stay
        /// short on the wire, while any negative value takes ten bytes.
        /// </summary>
        private int _building_type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"building_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int building_type
        {
            get { return _building_type; }
            set { _building_type = value; }
        }

        private int _building_level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"building_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int building_level
        {
            get { return _building_level; }
            set { _building_level = value; }
        }
        /// <summary>
        /// This slot stores unknown fields found while reading. It stays null until the library
        /// asks for it with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
