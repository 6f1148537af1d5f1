/*
 * Protobuf-net reply contract holding a required int32 at tag 1, a repeated int32 list at tag 2,
 * an optional nested Astrology_DayRefreshInfo at tag 3, and optional int32 values at tags 4 and 5.
 * Nothing sets IsPacked, so each list entry is written with its own tag and varint rather than as
 * one packed block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_CallResponse")]
    public class Astrology_CallResponse : IExtensible
    {
        /// <summary>
        /// Always serialized, even as 0, because IsRequired is true.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// An empty list writes nothing. On read, values are appended in wire order, so duplicates
        /// are kept.
        /// </summary>
        private readonly List<int> _selects = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"selects", DataFormat = DataFormat.TwosComplement)]
        public List<int> selects
        {
            get { return _selects; }
        }
  
        /// <summary>
        /// Left null when tag 3 is missing, so callers must check it before reading its lists.
        /// </summary>
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        private int _remain_call_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remain_call_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_call_count
        {
            get { return _remain_call_count; }
            set { _remain_call_count = value; }
        }
        private int _star_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star_count
        {
            get { return _star_count; }
            set { _star_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
