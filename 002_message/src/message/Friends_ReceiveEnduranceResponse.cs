/*
 * Reply with a ret code, a repeated list of long ids at field 2 and three int values at fields 3
 * to 5, all varint-encoded. Only nonzero scalars reach the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_ReceiveEnduranceResponse")]
    public class Friends_ReceiveEnduranceResponse : IExtensible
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
        /// Repeated varint field that is not packed: each id is written with its own key byte 0x10,
        /// so three ids cost three keys. The list is never null and starts empty.
        /// </summary>
        private readonly List<long> _receive_ids = new List<long>();
        [ProtoMember(2, Name=@"receive_ids", DataFormat = DataFormat.TwosComplement)]
        public List<long> receive_ids
        {
            get { return _receive_ids; }
        }
        /// <summary>
        /// left_redurance and redurance_time are plain ints; both default to 0 and are skipped when
        /// 0.
        /// </summary>
        private int _left_redurance = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"left_redurance", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_redurance
        {
            get { return _left_redurance; }
            set { _left_redurance = value; }
        }
        private int _redurance_time = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"redurance_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int redurance_time
        {
            get { return _redurance_time; }
            set { _redurance_time = value; }
        }
        /// <summary>
        /// received_count is tag 5 here, but the same name is tag 3 in
        /// Friends_GetFriendsInfoResponse. Fields are matched by tag within each message, not by
        /// name.
        /// </summary>
        private int _received_count = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"received_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int received_count
        {
            get { return _received_count; }
            set { _received_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
