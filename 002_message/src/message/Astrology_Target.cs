/*
 * Protobuf-net contract of two optional int32 fields, tags 1 and 2, used as list elements in
 * Astrology_DayRefreshInfo and Astrology_ActivityAstrologyResponse. Each field is varint-encoded
 * and dropped while 0, and unknown fields are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_Target")]
    public class Astrology_Target : IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Typed as int, so any value round-trips, not just 0 and 1.
        /// </summary>
        private int _has_activity;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"has_activity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_activity
        {
            get { return _has_activity; }
            set { _has_activity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
