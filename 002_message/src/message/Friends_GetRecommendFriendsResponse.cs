/*
 * Reply holding a ret code at field 1 and a repeated Friends_BasicInfo list at field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetRecommendFriendsResponse")]
    public class Friends_GetRecommendFriendsResponse : IExtensible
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
        /// Getter-only and created with the object, so it is never null. Decoding appends to it, so
        /// merging a second message into the same instance adds to the entries already there.
        /// </summary>
        private readonly List<Friends_BasicInfo> _infos = new List<Friends_BasicInfo>();
        [ProtoMember(2, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<Friends_BasicInfo> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
