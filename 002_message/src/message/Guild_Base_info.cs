/*
 * Holds a guild's basic data as a protobuf-net contract: an int id, a name, a level, a member
 * count and a notice, numbered 1 to 5. Guild_Info and Guild_Listinfo both nest it as their
 * base_info field. A change to its layout therefore affects both the detailed form and the list
 * form of a guild.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_Base_info")]
    [global::System.Serializable]
    public class Guild_Base_info : global::ProtoBuf.IExtensible
    {
        public Guild_Base_info() { }

        /// <summary>
        /// All five members are optional. A value equal to the DefaultValue attribute is not
        /// written, and a field missing from the input keeps its initial value, so a receiver
        /// cannot tell a zero id from one that was never sent.
        /// </summary>
        private int _guild_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// The strings start as empty rather than null, so a fresh or partly filled message can be
        /// read without a null check. A setter can still store null.
        /// </summary>
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }

        private int _guild_level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guild_level
        {
            get { return _guild_level; }
            set { _guild_level = value; }
        }

        private int _member_count = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"member_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int member_count
        {
            get { return _member_count; }
            set { _member_count = value; }
        }

        private string _guild_notice = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"guild_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guild_notice
        {
            get { return _guild_notice; }
            set { _guild_notice = value; }
        }
        /// <summary>
        /// This slot holds fields the contract does not know, so they survive a read followed by a
        /// rewrite. GetExtensionObject creates it only when called with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
