/*
 * Element type of the infos list in Friends_GetFriendsInfoResponse: a nested Friends_BasicInfo at
 * field 1 plus three int values at fields 2 to 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_Info")]
    public class Friends_Info : IExtensible
    {
        /// <summary>
        /// Null unless set or read. When present it is written as a length-prefixed block with key
        /// byte 0x0A, from (1 &lt;&lt; 3) | 2.
        /// </summary>
        private Friends_BasicInfo _basic_info = null;
        [ProtoMember(1, IsRequired = false, Name=@"basic_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Friends_BasicInfo basic_info
        {
            get { return _basic_info; }
            set { _basic_info = value; }
        }
        private int _challenge_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int challenge_count
        {
            get { return _challenge_count; }
            set { _challenge_count = value; }
        }
        /// <summary>
        /// has_received and has_sended are plain ints, not bools, so any value round-trips
        /// unchanged; 0 is the default and is not sent.
        /// </summary>
        private int _has_received = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"has_received", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_received
        {
            get { return _has_received; }
            set { _has_received = value; }
        }
        private int _has_sended = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"has_sended", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_sended
        {
            get { return _has_sended; }
            set { _has_sended = value; }
        }
        /// <summary>
        /// Holds fields with unknown tag numbers found when reading, so writing the same object
        /// back keeps them. Extensible.GetExtensionObject creates it only when createIfMissing is
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
