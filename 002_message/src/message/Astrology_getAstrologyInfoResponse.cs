/*
 * Protobuf-net reply contract with an int32 at tag 1, nested Astrology_BaseInfo and
 * Astrology_DayRefreshInfo messages at tags 2 and 3, and a repeated int32 list at tag 4. Unlike
 * the other responses here, ret is optional, so a value of 0 is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_getAstrologyInfoResponse")]
    public class Astrology_getAstrologyInfoResponse : IExtensible
    {
        /// <summary>
        /// Because IsRequired is false and DefaultValue is 0, a reader sees 0 both when the sender
        /// wrote 0 and when it wrote nothing.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private readonly List<int> _selects = new List<int>();
        [global::ProtoBuf.ProtoMember(4, Name=@"selects", DataFormat = DataFormat.TwosComplement)]
        public List<int> selects
        {
            get { return _selects; }
        }
  
        /// <summary>
        /// Null when tag 2 is absent, and its own zero fields are likewise omitted.
        /// </summary>
        private Astrology_BaseInfo _base_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"base_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_BaseInfo base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
