/*
 * Request with two int ids and an optional Match_Result record. Its first two fields match
 * GuildPve_StartChallengeRequest tag for tag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_FinishChallengeRequest")]
    public class GuildPve_FinishChallengeRequest : IExtensible
    {
        /// <summary>
        /// duplicate_id at field 1 and level_id at field 2 both default to 0 and are not written
        /// when 0.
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
        /// <summary>
        /// Nested Match_Result at field 3, null unless set. When it is null nothing is written, so
        /// the receiver sees no result rather than an empty one.
        /// </summary>
        private Match_Result _result = null;
        [ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
