/*
 * A protobuf-net message holding seven optional fields: two strings, three int parameter slots, a
 * type and a record_time. All default to empty or zero and are written only when they differ from
 * that. The type only stores the values and applies no rule linking type to the parameter slots.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_Record")]
    public class Guild_Record : IExtensible
    {
        /// <summary>
        /// Both strings start empty, so neither getter returns null on a new instance. An empty
        /// string equals DefaultValue("") and is not serialized.
        /// </summary>
        private string _str_param1 = string.Empty;
        private string _str_param2 = string.Empty;
        private int _int_param1;
        private int _int_param2;
        private int _int_param3;
        private int _type;
        private int _record_time;
        private IExtension extensionObject;

        public Guild_Record() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// str_param1 uses key byte 10 (field 1, wire type 2). The value "ab" is written as 0x0A
        /// 0x02 0x61 0x62: the key, then the length, then the UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"str_param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string str_param1
        {
            get { return _str_param1; }
            set { _str_param1 = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"str_param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string str_param2
        {
            get { return _str_param2; }
            set { _str_param2 = value; }
        }

        /// <summary>
        /// Tags 3 to 5 are the int slots, with key bytes 24, 32 and 40; a zero slot costs nothing
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"int_param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int int_param1
        {
            get { return _int_param1; }
            set { _int_param1 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"int_param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int int_param2
        {
            get { return _int_param2; }
            set { _int_param2 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"int_param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int int_param3
        {
            get { return _int_param3; }
            set { _int_param3 = value; }
        }

        /// <summary>
        /// type at tag 6 is stored as a plain int, and the class does not check it against any set
        /// of values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// record_time is a 32-bit int. As a varint, values of 2^28 or more take five bytes, and 0
        /// is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"record_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int record_time
        {
            get { return _record_time; }
            set { _record_time = value; }
        }
    }
}
