/*
 * Protobuf-net contract whose only payload is a 64-bit user_id in field 1. Any fields read from
 * the wire that this class does not declare are kept in the extension object, so they survive
 * re-serialization.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"GuildPve_GetRankUserInfoRequest")]
    public class GuildPve_GetRankUserInfoRequest : IExtensible
    {
        public GuildPve_GetRankUserInfoRequest() {}
        
        private long _user_id;
        /// <summary>
        /// IsRequired with no DefaultValue means user_id is written even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
