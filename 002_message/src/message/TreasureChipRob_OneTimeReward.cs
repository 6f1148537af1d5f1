/*
 * Wraps a single repeated list of Common_RewardInfo under tag 1. A list of these objects can then
 * serve as a list of reward lists inside another message.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_OneTimeReward")]
    public class TreasureChipRob_OneTimeReward : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_OneTimeReward() {}
        
        /// <summary>
        /// The list is created once and readonly, so it is never null, and deserialization appends
        /// items to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        
        private ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return _rewards; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
