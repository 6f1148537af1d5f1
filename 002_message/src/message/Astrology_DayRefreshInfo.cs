/*
 * Protobuf-net contract made of two repeated nested messages, Astrology_RewardInfo at tag 1 and
 * Astrology_Target at tag 2, with no scalar fields. Both lists are created with the object and
 * exposed without setters. Deserialization therefore fills them in place, and an absent tag leaves
 * an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Astrology_DayRefreshInfo")]
    public class Astrology_DayRefreshInfo : IExtensible
    {
        private readonly List<Astrology_RewardInfo> _rewards = new List<Astrology_RewardInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Astrology_RewardInfo> rewards
        {
            get { return _rewards; }
        }
  
        private readonly List<Astrology_Target> _targets = new List<Astrology_Target>();
        [global::ProtoBuf.ProtoMember(2, Name=@"targets", DataFormat = DataFormat.Default)]
        public List<Astrology_Target> targets
        {
            get { return _targets; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
