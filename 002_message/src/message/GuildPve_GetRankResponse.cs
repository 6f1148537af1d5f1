/*
 * Reply holding a ret code, a my_rank int and a list of GuildPve_RankInfo rows at field 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"GuildPve_GetRankResponse")]
    public class GuildPve_GetRankResponse : IExtensible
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
        /// my_rank defaults to 0, so an absent value and an explicit 0 read the same.
        /// </summary>
        private int _my_rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        /// <summary>
        /// Rows are appended in the order they appear on the wire. Nothing here sorts them or ties
        /// them to my_rank, and the list is never null.
        /// </summary>
        private readonly List<GuildPve_RankInfo> _ranks = new List<GuildPve_RankInfo>();
        [ProtoMember(3, Name=@"ranks", DataFormat = DataFormat.Default)]
        public List<GuildPve_RankInfo> ranks
        {
            get { return _ranks; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
