/*
 * Protobuf-net contract with an optional nested Item_OneItem (field 1) and an optional int
 * select_reward (field 2), plus an extension store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeRewardBoxRequest")]
    public class Item_ConsumeRewardBoxRequest : IExtensible
    {
        public Item_ConsumeRewardBoxRequest() {}
        
        private Item_OneItem _item = null;
        [ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem item
        {
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// Defaults to 0, so a select_reward of 0 is not sent. A receiver sees 0 both for an
        /// explicit 0 and for no value, which means a choice encoded as 0 is indistinguishable from
        /// leaving the field unset.
        /// </summary>
        private int _select_reward = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"select_reward", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int select_reward
        {
            get { return _select_reward; }
            set { _select_reward = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
