/*
 * Protobuf-net reply contract with a required int32 at tag 1, a repeated int32 list at tag 2,
 * optional nested messages at tags 3 and 6, and optional int32 values at tags 4 and 5. Nested
 * members stay null when their tags are missing, the list stays empty, and the optional ints read
 * back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_RefreshAstrologyResponse")]
    public class Astrology_RefreshAstrologyResponse : IExtensible
    {
        /// <summary>
        /// IsRequired keeps this on the wire even at 0.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// This is an unpacked repeated field, so each element carries its own tag. Merging into an
        /// existing instance appends to the list rather than replacing it.
        /// </summary>
        private readonly List<int> _selects = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"selects", DataFormat = DataFormat.TwosComplement)]
        public List<int> selects
        {
            get { return _selects; }
        }
  
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        private int _remain_refresh_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remain_refresh_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_refresh_count
        {
            get { return _remain_refresh_count; }
            set { _remain_refresh_count = value; }
        }
        /// <summary>
        /// Varint-encoded and not written at 0, so 0 cannot be told apart from a missing field.
        /// </summary>
        private int _left_gold;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        /// <summary>
        /// Null unless tag 6 is present, and a null here writes nothing for that tag.
        /// </summary>
        private Item_OneItem _item = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Item_OneItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
