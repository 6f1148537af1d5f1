/*
 * Defines a request naming one level_id and the response returning ret plus five optional ints:
 * level_id, left_star, left_silver, other_reward_type and reward_para. ret is always written, and
 * any other field equal to zero is left out, so the receiver reads zero for it. Each class keeps
 * its own store of unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"Catastrophe_FinishOneLevelRequest")]
    public class Catastrophe_FinishOneLevelRequest : IExtensible
    {
        private int _level_id;

        private IExtension extensionObject;

        /// <summary>
        /// A level_id of 0 cannot be told apart from an unset one, because zero matches the
        /// declared default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"Catastrophe_FinishOneLevelResponse")]
    public class Catastrophe_FinishOneLevelResponse : IExtensible
    {
        private int _ret;
        private int _level_id;
        private int _left_star;
        private int _left_silver;
        private int _other_reward_type;
        private int _reward_para;

        private IExtension extensionObject;

        /// <summary>
        /// Written even when zero because IsRequired is true, unlike every other member of this
        /// class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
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
        /// <summary>
        /// Field numbers 5 and 6 fix the wire position; renaming the property leaves the bytes
        /// unchanged, but changing the number breaks peers that still use the old one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"other_reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int other_reward_type
        {
            get { return _other_reward_type; }
            set { _other_reward_type = value; }
        }
        /// <summary>
        /// Encoded like the other ints as a varint without zigzag, so a value of -1 takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"reward_para", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reward_para
        {
            get { return _reward_para; }
            set { _reward_para = value; }
        }

        /// <summary>
        /// Explicit interface implementation that protobuf-net calls to read or create the
        /// unknown-field store, allocating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
