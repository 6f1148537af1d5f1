/*
 * Holds a protobuf-net request with an int treasure_id and a repeated list of
 * Treasure_RefineSource entries. The id is a varint skipped when zero. The list is readonly, so
 * callers Add entries, and each becomes a tag 2 nested message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_RefineTreasureRequest")]
    public class Treasure_RefineTreasureRequest : IExtensible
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
        /// Duplicate entries are kept and sent as separate nested messages; nothing here merges or
        /// checks them.
        /// </summary>
        private readonly List<Treasure_RefineSource> _cost = new List<Treasure_RefineSource>();
        [ProtoMember(2, Name=@"cost", DataFormat = DataFormat.Default)]
        public List<Treasure_RefineSource> cost
        {
            get { return _cost; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
