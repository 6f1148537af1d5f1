/*
 * Defines the reply contract for a draw: a result code, several integer counters, one optional
 * nested item and a repeated list of reward entries. Integer fields equal to 0 and a null
 * draw_item are omitted when writing. Readers therefore cannot tell "sent as zero" from "not
 * sent". draw_general is written as one entry per list element under tag 8.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RefreshGeneral_DrawResponse")]
    public class RefreshGeneral_DrawResponse : IExtensible
    {
        /// <summary>
        /// Tag 1. An absent ret deserializes as 0, the same as an explicit 0.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// The request uses tag 1 for draw_type and this reply uses tag 2. Only the name is shared,
        /// so code copying between the two must map by property, not by tag.
        /// </summary>
        private int _draw_type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"draw_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int draw_type
        {
            get { return _draw_type; }
            set { _draw_type = value; }
        }
        private int _draw_cd = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"draw_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int draw_cd
        {
            get { return _draw_cd; }
            set { _draw_cd = value; }
        }
        /// <summary>
        /// A nested message that stays null unless the sender wrote tag 4. Callers must null-check
        /// it before reading its members.
        /// </summary>
        private Item_OneItem _draw_item = null;
        [ProtoMember(4, IsRequired = false, Name=@"draw_item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Item_OneItem draw_item
        {
            get { return _draw_item; }
            set { _draw_item = value; }
        }
        private int _left_silver = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"left_silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_silver
        {
            get { return _left_silver; }
            set { _left_silver = value; }
        }
        private int _left_gold = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        private int _drop_left = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"drop_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int drop_left
        {
            get { return _drop_left; }
            set { _drop_left = value; }
        }
        /// <summary>
        /// The field is readonly and has no setter, so protobuf-net adds decoded items to this
        /// existing list. Merging into an instance that already holds entries appends to them. An
        /// empty list writes nothing, and it never becomes null.
        /// </summary>
        private readonly List<Common_RewardInfo> _draw_general = new List<Common_RewardInfo>();
        [ProtoMember(8, Name=@"draw_general", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> draw_general
        {
            get { return _draw_general; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily holds unknown fields so they can be written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
