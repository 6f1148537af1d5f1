/*
 * Protobuf-net contract with two required ints, type (field 1) and chipId (field 2), plus an
 * extension store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ChipComposeRequest")]
    public class Item_ChipComposeRequest : IExtensible
    {
        public Item_ChipComposeRequest() {}
        
        /// <summary>
        /// Both fields are IsRequired with no DefaultValue, so each is written even when it is 0.
        /// Because the format is TwosComplement rather than ZigZag, a negative value takes a full
        /// ten-byte varint.
        /// </summary>
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _chipId;
        [ProtoMember(2, IsRequired = true, Name = @"chipId", DataFormat = DataFormat.TwosComplement)]
        public int chipId
        {
            get { return _chipId; }
            set { _chipId = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
