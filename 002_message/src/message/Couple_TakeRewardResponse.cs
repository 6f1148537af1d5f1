/*
 * Reply message with a result code and one item given by item_id and item_count under tags 1 to 3.
 * Unlike ChargeReward_TakeRewardResponse, it carries a single item as flat fields rather than a
 * list of Common_RewardInfo.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Couple_TakeRewardResponse")]
    public class Couple_TakeRewardResponse : IExtensible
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
        /// item_id and item_count both default to 0, so a message sent without an item decodes with
        /// both set to 0.
        /// </summary>
        private int _item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _item_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"item_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
