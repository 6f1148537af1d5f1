/*
 * Reply with a ret code, an optional Common_PvpUserInfo record and two int counters, at fields 1
 * to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_StartChallengeFriendResponse")]
    public class Friends_StartChallengeFriendResponse : IExtensible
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
        /// Null by default, and then not written at all. When set, it goes out length-prefixed
        /// under key byte 0x12, from (2 &lt;&lt; 3) | 2, so a reader must expect null.
        /// </summary>
        private Common_PvpUserInfo _friend_info = null;
        [ProtoMember(2, IsRequired = false, Name=@"friend_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_PvpUserInfo friend_info
        {
            get { return _friend_info; }
            set { _friend_info = value; }
        }
        /// <summary>
        /// challenge_count and total_challenge_count are sent separately. Nothing here enforces a
        /// relation between them, and each is omitted when 0.
        /// </summary>
        private int _challenge_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int challenge_count
        {
            get { return _challenge_count; }
            set { _challenge_count = value; }
        }
        private int _total_challenge_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"total_challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int total_challenge_count
        {
            get { return _total_challenge_count; }
            set { _total_challenge_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
