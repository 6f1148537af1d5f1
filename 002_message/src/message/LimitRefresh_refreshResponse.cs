/*
 * Returns seven fields: integers ret and type in 1 and 2, a repeated Common_RewardInfo list named
 * draws in 3, integers reward_silver, reward_score and gold in 4 to 6, and a nested
 * LimitRefresh_OneRefreshGeneral named info in 7. All are optional, so a reply may carry only some
 * of them, and the rest decode to 0, an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_refreshResponse")]
    public class LimitRefresh_refreshResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// draws is readonly and starts empty, so it is never null; each reward becomes its own
        /// length-prefixed field-3 record, in list order.
        /// </summary>
        private readonly List<Common_RewardInfo> _draws = new List<Common_RewardInfo>();
        [ProtoMember(3, Name=@"draws", DataFormat = DataFormat.Default)]
        public List<Common_RewardInfo> draws
        {
            get { return _draws; }
        }
        /// <summary>
        /// reward_silver, reward_score and gold are independent values; nothing here derives one
        /// from another, and each is dropped from the output when 0.
        /// </summary>
        private int _reward_silver = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"reward_silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_silver
        {
            get { return _reward_silver; }
            set { _reward_silver = value; }
        }
        private int _reward_score = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"reward_score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_score
        {
            get { return _reward_score; }
            set { _reward_score = value; }
        }
        private int _gold = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// info stays null unless assigned; a null info writes nothing, so code reading a decoded
        /// reply must check it.
        /// </summary>
        private LimitRefresh_OneRefreshGeneral _info = null;
        [ProtoMember(7, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public LimitRefresh_OneRefreshGeneral info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
