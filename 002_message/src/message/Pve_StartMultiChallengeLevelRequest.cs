/*
 * Protobuf request with four TwosComplement integers: section_id, npc_id, level_id and count, on
 * tags 1 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_StartMultiChallengeLevelRequest")]
    public class Pve_StartMultiChallengeLevelRequest : IExtensible
    {
        /// <summary>
        /// All four fields default to 0 and are skipped when 0. The serializer writes the ones that
        /// are present in tag order.
        /// </summary>
        private int _section_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private int _npc_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        private int _level_id = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"level_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        /// <summary>
        /// count is a plain int with no range check in this class. A value of 0 is not written, and
        /// the receiver then sees 0. For example, count 3 encodes as 20 03, since (4 &lt;&lt; 3) |
        /// 0 is 0x20.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
