/*
 * Defines a purchase request with two optional integers. Either one left at 0 is not sent, so a
 * receiver reading 0 cannot tell whether it was omitted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Shop_PurchseCommodityRequest")]
    public class Shop_PurchseCommodityRequest : IExtensible
    {
        /// <summary>
        /// Tag 1. Defaults to 0 when absent.
        /// </summary>
        private int _comm_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"comm_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }
        /// <summary>
        /// Tag 2. No range is checked here: negative counts serialize as 10-byte varints, and 0 is
        /// dropped on write.
        /// </summary>
        private int _pur_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"pur_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int pur_count
        {
            get { return _pur_count; }
            set { _pur_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
