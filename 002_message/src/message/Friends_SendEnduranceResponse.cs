/*
 * Reply holding a ret code at field 1 and a list of long ids at field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_SendEnduranceResponse")]
    public class Friends_SendEnduranceResponse : IExtensible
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
        /// Each id is a separate unpacked varint entry. Decoding adds to this list, so it is never
        /// null, and an empty list leaves field 2 out entirely.
        /// </summary>
        private readonly List<long> _send_ids = new List<long>();
        [ProtoMember(2, Name=@"send_ids", DataFormat = DataFormat.TwosComplement)]
        public List<long> send_ids
        {
            get { return _send_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
