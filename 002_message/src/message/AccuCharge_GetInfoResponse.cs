/*
 * Protocol Buffers reply to an accumulated-charge info request, holding a return code, the
 * activity id and one entry per reward step in fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"AccuCharge_GetInfoResponse")]
    public class AccuCharge_GetInfoResponse : IExtensible
    {
        /// <summary>
        /// Zero is the default and is omitted when serialized, so an absent code also reads as
        /// zero.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private long _activity_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        /// <summary>
        /// A read-only property over a list created at construction. Deserialization appends
        /// entries into it and callers never see null; an empty list means no steps were sent.
        /// </summary>
        private readonly List<AccuCharge_Info> _rewards = new List<AccuCharge_Info>();
        [ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<AccuCharge_Info> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
