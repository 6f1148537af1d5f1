/*
 * Protobuf-net contract pairing an always-written int ret (field 1) with an optional nested
 * Common_PvpUserInfo (field 2). Fields the class does not declare are held in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"GuildPve_GetRankUserInfoResponse")]
    public class GuildPve_GetRankUserInfoResponse : IExtensible
    {
        public GuildPve_GetRankUserInfoResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Starts null and is left off the wire while null, and it stays null after reading a
        /// message without field 2, so readers must null-check it.
        /// </summary>
        private Common_PvpUserInfo _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Common_PvpUserInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
