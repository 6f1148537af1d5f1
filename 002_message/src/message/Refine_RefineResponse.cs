/*
 * Protobuf response with ret and type integers (tags 1 and 2), a repeated integer ids list (tag 3)
 * and a repeated Common_RewardInfo list (tag 4).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Refine_RefineResponse")]
    public class Refine_RefineResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Unpacked repeated field: ids 7 and 9 are written as 18 07 18 09, the key 0x18 being (3
        /// &lt;&lt; 3) | 0. An empty list writes nothing.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        [ProtoMember(3, Name=@"ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }
        /// <summary>
        /// Each reward is written as a length-delimited tag-4 entry. Reading into a reused instance
        /// appends to the existing entries.
        /// </summary>
        private readonly List<Common_RewardInfo> _reward = new List<Common_RewardInfo>();
        [ProtoMember(4, Name=@"reward", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> reward
        {
            get { return _reward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
