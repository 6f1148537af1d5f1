/*
 * Protobuf response that pairs an integer ret (tag 1) with a repeated list of Pve_RankPlayerInfo
 * entries (tag 2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_GetPveRankInfoResponse")]
    public class Pve_GetPveRankInfoResponse : IExtensible
    {
        /// <summary>
        /// A ret of 0 is omitted and reads back as 0, the same as an absent field.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Each element is written as its own length-delimited tag-2 entry, in list order. An empty
        /// list writes nothing. Deserializing into an already used instance appends to the existing
        /// entries rather than replacing them.
        /// </summary>
        private readonly List<Pve_RankPlayerInfo> _infos = new List<Pve_RankPlayerInfo>();
        [ProtoMember(2, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<Pve_RankPlayerInfo> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
