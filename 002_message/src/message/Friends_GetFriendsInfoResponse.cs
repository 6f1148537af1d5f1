/*
 * Carries a reply with a ret code, two int counters and a list of Friends_Info entries, which
 * protobuf-net maps to wire fields 1 to 4 through the attributes. Each int is left off the wire
 * when it equals its DefaultValue of 0, so a receiver reads 0 both for an absent field and for a
 * zero that was sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetFriendsInfoResponse")]
    public class Friends_GetFriendsInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _challenge_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"challenge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int challenge_count
        {
            get { return _challenge_count; }
            set { _challenge_count = value; }
        }
        private int _received_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"received_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int received_count
        {
            get { return _received_count; }
            set { _received_count = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so protobuf-net fills this same list when reading and it is
        /// never null. An empty list writes nothing for field 4, and each entry goes out as its own
        /// length-prefixed record.
        /// </summary>
        private readonly List<Friends_Info> _infos = new List<Friends_Info>();
        [ProtoMember(4, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<Friends_Info> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
