/*
 * Defines a request sending a 64-bit user_id and the matching response returning ret,
 * current_level_id, left_star and left_silver. Only ret is marked required, so it is written even
 * when zero, while the other ints are dropped at zero and read back as zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"Catastrophe_MultiPassLevelRequest")]
    public class Catastrophe_MultiPassLevelRequest : IExtensible
    {
        private long _user_id;

        private IExtension extensionObject;

        /// <summary>
        /// Encoded as a plain varint: a user_id of 300 becomes tag 0x08 then 0xAC 0x02; omitted
        /// entirely when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"Catastrophe_MultiPassLevelResponse")]
    public class Catastrophe_MultiPassLevelResponse : IExtensible
    {
        private int _ret;
        private int _current_level_id;
        private int _left_star;
        private int _left_silver;

        /// <summary>
        /// Keeps wire fields that do not match members 1 to 4, so a message that is read and sent
        /// again still carries them.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// IsRequired forces ret onto the wire, so a zero ret still produces the two bytes 0x08
        /// 0x00; it has no DefaultValue attribute because no value is ever skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"current_level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int current_level_id
        {
            get { return _current_level_id; }
            set { _current_level_id = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_star
        {
            get { return _left_star; }
            set { _left_star = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_silver
        {
            get { return _left_silver; }
            set { _left_silver = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
