#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"GrowWelfare_TakeRewardResponse")]
    [global::System.Serializable]
    public class GrowWelfare_TakeRewardResponse : global::ProtoBuf.IExtensible
    {
        public GrowWelfare_TakeRewardResponse() { }

        private int _ret;
        /// <summary>
        /// This list is created once and never replaced. Deserializing appends each decoded
        /// Common_RewardInfo to it, so reading into an instance that already holds entries adds to
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        private int _reward_need_count = default(int);
        private int _cur_buy_count = default(int);
        /// <summary>
        /// ret is marked required, so it is written even when it is zero. Fields 3 and 4 differ:
        /// they are skipped while they hold their default of zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reward_need_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_need_count
        {
            get { return _reward_need_count; }
            set { _reward_need_count = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cur_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_buy_count
        {
            get { return _cur_buy_count; }
            set { _cur_buy_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
