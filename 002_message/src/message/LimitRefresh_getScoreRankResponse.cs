/*
 * Returns ret, my_rank and my_score as optional integers in fields 1 to 3, and a repeated list of
 * LimitRefresh_ScoreRankInfo entries named ranks in field 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_getScoreRankResponse")]
    public class LimitRefresh_getScoreRankResponse : IExtensible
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
        /// my_rank and my_score are separate fields outside the list, so they arrive even when
        /// ranks is empty; a my_rank of 0 is omitted and reads back as 0.
        /// </summary>
        private int _my_rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        private int _my_score = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"my_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int my_score
        {
            get { return _my_score; }
            set { _my_score = value; }
        }
        /// <summary>
        /// ranks is created empty and has no setter; entries are written in list order, one field-4
        /// record each, and decoding into an existing instance appends to them.
        /// </summary>
        private readonly List<LimitRefresh_ScoreRankInfo> _ranks = new List<LimitRefresh_ScoreRankInfo>();
        [ProtoMember(4, Name=@"ranks", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_ScoreRankInfo> ranks
        {
            get { return _ranks; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
