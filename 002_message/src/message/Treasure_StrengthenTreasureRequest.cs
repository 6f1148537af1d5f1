/*
 * Holds a protobuf-net request with an int treasure_id at tag 1 and a repeated int list
 * consume_ids at tag 2. The id is skipped when zero. The list is readonly, not packed, and filled
 * by Add.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_StrengthenTreasureRequest")]
    public class Treasure_StrengthenTreasureRequest : IExtensible
    {
        private int _treasure_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"treasure_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int treasure_id
        {
            get { return _treasure_id; }
            set { _treasure_id = value; }
        }
        /// <summary>
        /// Two ids in the list encode as two separate tag 2 key-varint pairs; an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<int> _consume_ids = new List<int>();
        [ProtoMember(2, Name=@"consume_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> consume_ids
        {
            get { return _consume_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
