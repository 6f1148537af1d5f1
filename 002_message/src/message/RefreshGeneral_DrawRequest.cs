/*
 * Defines a Protocol Buffers contract with three optional integers, which protobuf-net reads and
 * writes through the tagged properties. Each field starts at the C# default of 0. Because 0 equals
 * the declared DefaultValue, protobuf-net leaves that field off the wire, so an unset field and an
 * explicit 0 read back the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RefreshGeneral_DrawRequest")]
    public class RefreshGeneral_DrawRequest : IExtensible
    {
        /// <summary>
        /// The backing field starts at 0, matching DefaultValue. TwosComplement is a plain varint,
        /// so a negative value costs 10 bytes on the wire.
        /// </summary>
        private int _draw_type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"draw_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int draw_type
        {
            get { return _draw_type; }
            set { _draw_type = value; }
        }
        private int _draw_item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"draw_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int draw_item_id
        {
            get { return _draw_item_id; }
            set { _draw_item_id = value; }
        }
        private int _draw_gold_cost = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"draw_gold_cost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int draw_gold_cost
        {
            get { return _draw_gold_cost; }
            set { _draw_gold_cost = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this contract does not declare, so they survive a read and re-write. The
        /// store is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
