/*
 * Returns ret in field 1 and a repeated list of PlayerRefreshRankInfo messages in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_GetRefreshRankResponse")]
    public class LimitRefresh_GetRefreshRankResponse : IExtensible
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
        /// List order is kept on the wire, so entries decode in the order they were added; an empty
        /// list writes nothing and decodes as an empty, non-null list.
        /// </summary>
        private readonly List<PlayerRefreshRankInfo> _rank = new List<PlayerRefreshRankInfo>();
        [ProtoMember(2, Name=@"rank", DataFormat = DataFormat.Default)]
        public List<PlayerRefreshRankInfo> rank
        {
            get { return _rank; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
