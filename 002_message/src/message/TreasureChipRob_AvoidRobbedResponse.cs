/*
 * Sends four optional integer fields as one protobuf-net message under tags 1 to 4: ret,
 * cost_type, left_res and avoid_robbed_time. Each is varint-encoded and skipped on write when it
 * equals 0, so a receiver cannot tell an explicit 0 from an absent field.
 */
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TreasureChipRob_AvoidRobbedResponse")]
    public class TreasureChipRob_AvoidRobbedResponse : global::ProtoBuf.IExtensible
    {
		public TreasureChipRob_AvoidRobbedResponse() {}
        private int _ret = default(int);
        private int _cost_type = default(int);
        private int _left_res = default(int);
        private int _avoid_robbed_time = default(int);
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// With TwosComplement a negative int is sign-extended to 64 bits and costs ten bytes on
        /// the wire, while 1 costs one. Tag 1 with value 1 therefore encodes as 0x08 0x01.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost_type
        {
            get { return _cost_type; }
            set { _cost_type = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_res
        {
            get { return _left_res; }
            set { _left_res = value; }
        }
        /// <summary>
        /// Tag 4 with the varint wire type gives key byte (4 &lt;&lt; 3) | 0 = 0x20, so a value of
        /// 300 is written as 0x20 0xAC 0x02.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avoid_robbed_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avoid_robbed_time
        {
            get { return _avoid_robbed_time; }
            set { _avoid_robbed_time = value; }
        }

        #region IExtensible
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing){ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
