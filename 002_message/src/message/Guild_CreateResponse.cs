/*
 * Pairs a required int ret with an optional left_gold count and an optional nested Guild_Info,
 * numbered 1 to 3.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_CreateResponse")]
    [global::System.Serializable]
    public class Guild_CreateResponse : global::ProtoBuf.IExtensible
    {
        public Guild_CreateResponse() { }

        /// <summary>
        /// ret has no initializer and no DefaultValue. Because it is required, it is written on
        /// every serialize, zero included.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        private int _left_gold = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }

        /// <summary>
        /// info is null until it is set or decoded. With DefaultValue(null), a null info is left
        /// out of the output, so readers must check info for null before touching base_info or
        /// buildings.
        /// </summary>
        private Guild_Info _info = default(Guild_Info);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_Info info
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
