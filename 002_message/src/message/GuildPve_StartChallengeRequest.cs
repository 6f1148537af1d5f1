/*
 * Request with two ints, duplicate_id and level_id, at fields 1 and 2, both varint-encoded and
 * left out when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_StartChallengeRequest")]
    public class GuildPve_StartChallengeRequest : IExtensible
    {
        /// <summary>
        /// These two tags match fields 1 and 2 of GuildPve_FinishChallengeRequest, so the bytes of
        /// this request also decode as that type, with result left null.
        /// </summary>
        private int _duplicate_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"duplicate_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int duplicate_id
        {
            get { return _duplicate_id; }
            set { _duplicate_id = value; }
        }
        private int _level_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"level_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level_id
        {
            get { return _level_id; }
            set { _level_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
