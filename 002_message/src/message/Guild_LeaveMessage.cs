/*
 * Describes one entry with eight optional fields: a 64-bit user_id, two strings, name and info,
 * and five 32-bit integers, mid, lev, vip, pos and leave_time. Both leave-message responses in
 * this document carry it as the elements of their messages lists, each entry nested as a
 * length-prefixed sub-message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Guild_LeaveMessage")]
    public class Guild_LeaveMessage : IExtensible
    {
        /// <summary>
        /// user_id is a long, so values beyond the int range survive the round trip; with
        /// TwosComplement a negative id still encodes, but takes ten bytes.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// name starts as "" rather than null, matching its DefaultValue, so an empty name is not
        /// written and a reader that never got the field still sees "" instead of null.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _mid = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _lev = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"lev", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lev
        {
            get { return _lev; }
            set { _lev = value; }
        }
        private int _vip = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _pos = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private string _info = "";
        [ProtoMember(7, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// leave_time uses the same plain varint encoding as the other integers: 300 takes two
        /// bytes, for example, while any negative value takes ten.
        /// </summary>
        private int _leave_time = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"leave_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int leave_time
        {
            get { return _leave_time; }
            set { _leave_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
