/*
 * Declares a protobuf-net message with a single optional int, consume_item_id, at tag 1. Leaving
 * it at zero produces an empty payload, which a receiver cannot tell apart from a request that
 * never set the field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_MoneySpinnerRequest")]
    public class ActivityDungeon_MoneySpinnerRequest : IExtensible
    {
        private int _consume_item_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"consume_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int consume_item_id
        {
            get { return _consume_item_id; }
            set { _consume_item_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
