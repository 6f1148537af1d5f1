/*
 * Protobuf-net reply contract in which tag 1 is a required int32 that is always written. Tags 2, 5
 * and 6 are optional int32 values dropped from the wire at 0, tag 3 nests an
 * Astrology_DayRefreshInfo that is null when absent, and tag 4 repeats Astrology_Target entries.
 * The top-level targets list and the one inside refresh_info are separate collections, so each is
 * filled independently from its own tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_ActivityAstrologyResponse")]
    public class Astrology_ActivityAstrologyResponse : IExtensible
    {
        /// <summary>
        /// Written even when 0 because IsRequired is true.
        /// </summary>
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _astrology_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"astrology_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int astrology_id
        {
            get { return _astrology_id; }
            set { _astrology_id = value; }
        }
        private Astrology_DayRefreshInfo _refresh_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Astrology_DayRefreshInfo refresh_info
        {
            get { return _refresh_info; }
            set { _refresh_info = value; }
        }
        /// <summary>
        /// This list has only a getter, so protobuf-net adds decoded entries to the existing list.
        /// Merging into an instance that already holds entries appends to the earlier contents.
        /// </summary>
        private readonly List<Astrology_Target> _targets = new List<Astrology_Target>();
        [global::ProtoBuf.ProtoMember(4, Name=@"targets", DataFormat = DataFormat.Default)]
        public List<Astrology_Target> targets
        {
            get { return _targets; }
        }
  
        /// <summary>
        /// Zero and absent look the same on the wire, both for this field and for activity_count.
        /// </summary>
        private int _star_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star_count
        {
            get { return _star_count; }
            set { _star_count = value; }
        }
        private int _activity_count;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"activity_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int activity_count
        {
            get { return _activity_count; }
            set { _activity_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
