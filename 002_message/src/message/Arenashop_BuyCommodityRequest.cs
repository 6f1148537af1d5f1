/*
 * Protobuf-net contract with two optional int32 fields, tags 1 and 2, encoded as varints. A field
 * still holding 0 matches its DefaultValue and is not written, so a reader cannot tell 0 from
 * absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
        
namespace message
{
    [Serializable, ProtoContract(Name = @"Arenashop_BuyCommodityRequest")]
    public class Arenashop_BuyCommodityRequest : IExtensible
    {
        private int _commodity_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commodity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int commodity_id
        {
            get { return _commodity_id; }
            set { _commodity_id = value; }
        }
        private int _commodity_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"commodity_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int commodity_count
        {
            get { return _commodity_count; }
            set { _commodity_count = value; }
        }
        /// <summary>
        /// Holds unrecognized wire fields so that a read followed by a write keeps them. It is
        /// filled lazily through the explicit IExtensible method.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
