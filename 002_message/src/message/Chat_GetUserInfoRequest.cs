/*
 * Request message with one field, the 64-bit userId under tag 1; Chat_GetUserInfoResponse carries
 * a Common_PvpUserInfo back.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Chat_GetUserInfoRequest")]
    public class Chat_GetUserInfoRequest : IExtensible
    {
        /// <summary>
        /// A userId of 0 is the default and is not sent.
        /// </summary>
        private long _userId = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
