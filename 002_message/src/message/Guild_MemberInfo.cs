/*
 * Holds one guild member as a twelve-field protobuf-net contract: a 64-bit id, a name, and ten
 * ints for level, mid, pos, power, arena_rank, contribution, last_con_time, is_friend,
 * last_operate_time and vip_level. All fields are optional with a zero or empty default. A sender
 * can fill only the fields it has, and the rest read back as defaults. Beyond the properties, the
 * class has only the extension hook.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_MemberInfo")]
    [global::System.Serializable]
    public class Guild_MemberInfo : global::ProtoBuf.IExtensible
    {
        public Guild_MemberInfo() { }

        /// <summary>
        /// The id is a long, unlike the int guild ids, and has the same type as the long user_id in
        /// the request messages. TwosComplement keeps positive ids compact; for example, 1000
        /// encodes in two bytes, 0xE8 0x07.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// name defaults to an empty string rather than null, so display code can use it on a
        /// member decoded without field 2.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _mid = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }

        /// <summary>
        /// pos is a plain int here, as it is in Guild_Info and Guild_GetHallInfoResponse. Nothing
        /// in this class limits its range.
        /// </summary>
        private int _pos = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _power = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        private int _arena_rank = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"arena_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arena_rank
        {
            get { return _arena_rank; }
            set { _arena_rank = value; }
        }

        private int _contribution = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribution
        {
            get { return _contribution; }
            set { _contribution = value; }
        }

        /// <summary>
        /// last_con_time and last_operate_time are stored as 32-bit ints with no conversion. Any
        /// time unit or epoch is up to the code that sets and reads them.
        /// </summary>
        private int _last_con_time = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"last_con_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_con_time
        {
            get { return _last_con_time; }
            set { _last_con_time = value; }
        }

        /// <summary>
        /// is_friend is an int rather than a bool, so the wire carries whatever value is set. Zero
        /// is omitted, and zero is what a reader sees when the field is absent.
        /// </summary>
        private int _is_friend = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"is_friend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_friend
        {
            get { return _is_friend; }
            set { _is_friend = value; }
        }

        private int _last_operate_time = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"last_operate_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int last_operate_time
        {
            get { return _last_operate_time; }
            set { _last_operate_time = value; }
        }

        /// <summary>
        /// Field 12 is the last one. Field numbers 1 to 15 take a one-byte tag, so numbers 13 to 15
        /// are still one byte, while 16 and above need two.
        /// </summary>
        private int _vip_level = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// This slot keeps any fields outside 1 to 12 found while reading. A message with extra
        /// members can then pass through this class and be written again without losing them. The
        /// slot is created only on first request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
