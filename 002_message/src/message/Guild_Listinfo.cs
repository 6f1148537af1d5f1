/*
 * Summarizes a guild as a protobuf-net contract: the shared Guild_Base_info plus guild_power,
 * chief_name, chief_level, chief_mid, rank and chief_vip, numbered 1 to 7. Guild_GetByNameResponse
 * returns one of these and Guild_GetInfoResponse returns a list of them. Scalars left at their
 * default of zero are not encoded.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_Listinfo")]
    [global::System.Serializable]
    public class Guild_Listinfo : global::ProtoBuf.IExtensible
    {
        public Guild_Listinfo() { }

        /// <summary>
        /// base_info is null unless it is set or decoded. This class and Guild_Info nest the same
        /// type, so code that reads the id or name can take a Guild_Base_info and serve both.
        /// </summary>
        private Guild_Base_info _base_info = default(Guild_Base_info);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_Base_info base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }

        /// <summary>
        /// guild_power is encoded as a signed varint without zigzag. For example, 300 takes two
        /// bytes, 0xAC 0x02, while any negative value takes ten.
        /// </summary>
        private int _guild_power = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_power
        {
            get { return _guild_power; }
            set { _guild_power = value; }
        }

        /// <summary>
        /// chief_name starts empty rather than null. The setter stores whatever it is given,
        /// including null.
        /// </summary>
        private string _chief_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"chief_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chief_name
        {
            get { return _chief_name; }
            set { _chief_name = value; }
        }

        private int _chief_level = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"chief_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chief_level
        {
            get { return _chief_level; }
            set { _chief_level = value; }
        }

        /// <summary>
        /// chief_mid and the ints after it follow the same rule: optional, default zero, and
        /// skipped when zero.
        /// </summary>
        private int _chief_mid = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"chief_mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chief_mid
        {
            get { return _chief_mid; }
            set { _chief_mid = value; }
        }

        private int _rank = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Field numbers 1 to 7 are taken. A new member needs an unused number, because reusing one
        /// would make readers decode existing data into the wrong property.
        /// </summary>
        private int _chief_vip = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"chief_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chief_vip
        {
            get { return _chief_vip; }
            set { _chief_vip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
