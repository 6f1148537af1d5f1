/*
 * Protobuf-net contract made only of six optional int32 fields at tags 1 through 6, with no nested
 * messages or lists. Each field is varint-encoded in two's-complement form and skipped on write
 * while it equals 0. A message whose fields are all 0 therefore serializes to zero bytes, apart
 * from any retained extension data. Unknown tags read from the wire are kept in extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_BaseInfo")]
    public class Astrology_BaseInfo : IExtensible
    {
        /// <summary>
        /// Negative values still encode, but as ten-byte varints because TwosComplement
        /// sign-extends to 64 bits. For example, -1 takes ten bytes while 1 takes one.
        /// </summary>
        private int _star_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star_count
        {
            get { return _star_count; }
            set { _star_count = value; }
        }
        private int _remain_call_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remain_call_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_call_count
        {
            get { return _remain_call_count; }
            set { _remain_call_count = value; }
        }
        private int _has_refresh_reward_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"has_refresh_reward_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_refresh_reward_count
        {
            get { return _has_refresh_reward_count; }
            set { _has_refresh_reward_count = value; }
        }
        private int _remain_refresh_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remain_refresh_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_refresh_count
        {
            get { return _remain_refresh_count; }
            set { _remain_refresh_count = value; }
        }
        private int _reward_level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_level
        {
            get { return _reward_level; }
            set { _reward_level = value; }
        }
        private int _activity_count;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"activity_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int activity_count
        {
            get { return _activity_count; }
            set { _activity_count = value; }
        }
        /// <summary>
        /// Lazily allocated by Extensible.GetExtensionObject. It stays null until an unknown field
        /// is read or createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
