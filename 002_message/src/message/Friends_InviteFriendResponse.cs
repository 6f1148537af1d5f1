/*
 * Reply with a ret code at field 1 and a long user_id at field 2; each is dropped from the output
 * when it is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_InviteFriendResponse")]
    public class Friends_InviteFriendResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Written as a long varint with key byte 0x10, from (2 &lt;&lt; 3) | 0. Keep both the tag
        /// and the long type, because the peer decodes by tag number, not by the Name string.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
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
