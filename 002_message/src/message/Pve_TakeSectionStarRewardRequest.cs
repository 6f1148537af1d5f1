/*
 * Protobuf request with section_id (tag 1) and star_reward (tag 2) as TwosComplement integers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_TakeSectionStarRewardRequest")]
    public class Pve_TakeSectionStarRewardRequest : IExtensible
    {
        private int _section_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        /// <summary>
        /// A value of 0 is omitted, like section_id's default. For section_id 4 and star_reward 2
        /// the payload is 08 04 10 02.
        /// </summary>
        private int _star_reward = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"star_reward", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star_reward
        {
            get { return _star_reward; }
            set { _star_reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
