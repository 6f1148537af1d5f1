/*
 * Holds a protobuf-net response with two ints, a repeated int list and a repeated list of
 * TreasureChipRob_RobbedUserShowInfo. ret and chip_id are varints skipped when zero. The lists are
 * readonly and filled by appending, both by callers and by decoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"TreasureChipRob_GetRobbedUserResponse")]
    public class TreasureChipRob_GetRobbedUserResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _chip_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"chip_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chip_id
        {
            get { return _chip_id; }
            set { _chip_id = value; }
        }
        /// <summary>
        /// Not marked packed, so each id is written with its own tag 3 key followed by its varint;
        /// three ids produce three key-value pairs.
        /// </summary>
        private readonly List<int> _npc_ids = new List<int>();
        [ProtoMember(3, Name=@"npc_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> npc_ids
        {
            get { return _npc_ids; }
        }
        /// <summary>
        /// Each element is written as a length-prefixed nested message under tag 4, in list order.
        /// </summary>
        private readonly List<TreasureChipRob_RobbedUserShowInfo> _robbed_user_info = new List<TreasureChipRob_RobbedUserShowInfo>();
        [ProtoMember(4, Name=@"robbed_user_info", DataFormat = DataFormat.Default)]
        public List<TreasureChipRob_RobbedUserShowInfo> robbed_user_info
        {
            get { return _robbed_user_info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
