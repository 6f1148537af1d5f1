/*
 * Protobuf response with four integers, ret, type, id and gold, on tags 1 to 4, and a repeated
 * Common_RewardInfo list at tag 5. Each integer equal to 0 is left off the wire and reads back as
 * 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Refine_RebirthResponse")]
    public class Refine_RebirthResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// gold is an int, so amounts beyond the int range cannot be carried in this field. A value
        /// of 0 is omitted, and a negative value encodes in ten bytes.
        /// </summary>
        private int _gold = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// Getter-only list. An empty list writes nothing, and deserializing into a reused instance
        /// appends to what is already there.
        /// </summary>
        private readonly List<Common_RewardInfo> _reward = new List<Common_RewardInfo>();
        [ProtoMember(5, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
