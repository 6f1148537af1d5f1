/*
 * Holds a protobuf-net response with five ints under tags 1 to 5 and a repeated int list
 * consume_ids at tag 6. The ints are varints omitted when zero. The list keeps the order of the
 * ids on the wire and is appended to on decode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_StrengthenTreasureResponse")]
    public class Treasure_StrengthenTreasureResponse : IExtensible
    {
        private int _ret = default(int);
        /// <summary>
        /// Like every int here, a zero ret is not written, so a missing tag 1 and an explicit 0
        /// decode the same.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _treasure_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"treasure_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int treasure_id
        {
            get { return _treasure_id; }
            set { _treasure_id = value; }
        }
        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _exp = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _silver = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private readonly List<int> _consume_ids = new List<int>();
        /// <summary>
        /// Tag 6 here, while the request sends consume_ids at tag 2; the two messages number their
        /// fields separately.
        /// </summary>
        [ProtoMember(6, Name=@"consume_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> consume_ids
        {
            get { return _consume_ids; }
        }
        /// <summary>
        /// Retains unknown tags so a decode followed by a re-encode keeps them; the store is
        /// created lazily when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
