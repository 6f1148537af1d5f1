/*
 * Holds a protobuf-net response made of an int ret and a repeated list of
 * TreasureChipRob_OneTreasureChip elements. ret is a varint skipped when zero; each list element
 * becomes one tag 2 nested message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"TreasureChipRob_GetTreasureChipResponse")]
    public class TreasureChipRob_GetTreasureChipResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so decoding appends to this instance rather than replacing it;
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<TreasureChipRob_OneTreasureChip> _chips = new List<TreasureChipRob_OneTreasureChip>();
        [ProtoMember(2, Name=@"chips", DataFormat = DataFormat.Default)]
        public List<TreasureChipRob_OneTreasureChip> chips
        {
            get { return _chips; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
