/*
 * Defines one mail entry as a protobuf-net message with nine scalar fields numbered 1 to 9 and a
 * repeated Common_RewardShowInfo list as field 10. Peers match fields by these numbers, not by
 * property names. Scalars equal to their defaults (0 or the empty string) are left out when
 * writing, and they come back from the initializers when a field is absent on read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Mail_oneMail")]
    public class Mail_oneMail : IExtensible
    {
        /// <summary>
        /// id and sender_id are 64-bit TwosComplement varints. For id, field 1, a value of 300 is
        /// written as tag byte 0x08 followed by AC 02, while any negative value takes ten bytes.
        /// </summary>
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _sender_id = default(long);
        [ProtoMember(3, IsRequired = false, Name=@"sender_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long sender_id
        {
            get { return _sender_id; }
            set { _sender_id = value; }
        }
        /// <summary>
        /// Strings start as "" instead of null, so a payload that omits field 4 reads back with an
        /// empty, non-null name.
        /// </summary>
        private string _name = "";
        [ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _template_id = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private int _rank = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private string _message = "";
        [ProtoMember(7, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private int _time = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// is_old is an int, not a bool, so any value is accepted; only 0 is the default that is
        /// skipped on write.
        /// </summary>
        private int _is_old = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"is_old", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_old
        {
            get { return _is_old; }
            set { _is_old = value; }
        }
        /// <summary>
        /// Each reward is written as a separate length-delimited record with tag byte 0x52, which
        /// is (10 &lt;&lt; 3) | 2. There is no setter, so callers fill the existing list with Add.
        /// </summary>
        private readonly List<Common_RewardShowInfo> _rewards = new List<Common_RewardShowInfo>();
        [ProtoMember(10, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardShowInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
