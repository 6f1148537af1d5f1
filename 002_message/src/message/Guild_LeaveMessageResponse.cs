/*
 * Has the same three fields as Guild_GetLeaveMessageResponse: ret and remain_leave_count as
 * optional integers in fields 1 and 2 and a repeated Guild_LeaveMessage list in field 3. Since the
 * field numbers and types match, bytes written from one of the two classes decode into the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Guild_LeaveMessageResponse")]
    public class Guild_LeaveMessageResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _remain_leave_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"remain_leave_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int remain_leave_count
        {
            get { return _remain_leave_count; }
            set { _remain_leave_count = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so callers fill it with Add; each element becomes a separate
        /// field-3 record, so five messages give five tagged entries.
        /// </summary>
        private readonly List<Guild_LeaveMessage> _messages = new List<Guild_LeaveMessage>();
        [ProtoMember(3, Name=@"messages", DataFormat = DataFormat.Default)]
        public List<Guild_LeaveMessage> messages
        {
            get { return _messages; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
