/*
 * Has the same first three fields as LimitRefresh_ScoreRefreshGeneralsResponse (ret, refresh and
 * new_choosed in fields 1 to 3) and adds rewards, a repeated list of Common_RewardInfo messages in
 * field 4. Decoding a score-refresh reply with this class works and leaves rewards empty; going
 * the other way puts rewards into the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_SelfRefreshGeneralsResponse")]
    public class LimitRefresh_SelfRefreshGeneralsResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private LimitRefresh_OneRefreshGeneral _refresh = null;
        [ProtoMember(2, IsRequired = false, Name=@"refresh", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LimitRefresh_OneRefreshGeneral refresh
        {
            get { return _refresh; }
            set { _refresh = value; }
        }
        private readonly List<int> _new_choosed = new List<int>();
        [ProtoMember(3, Name=@"new_choosed", DataFormat = DataFormat.TwosComplement)]
        public List<int> new_choosed
        {
            get { return _new_choosed; }
        }
        /// <summary>
        /// Like new_choosed, this list is readonly and created empty, so it is never null; decoding
        /// appends to it, and an empty list puts nothing on the wire.
        /// </summary>
        private readonly List<Common_RewardInfo> _rewards = new List<Common_RewardInfo>();
        [ProtoMember(4, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
