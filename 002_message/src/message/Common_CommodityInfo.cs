/*
 * Small protobuf-net message pairing an int comm_id with an int purchse_count under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_CommodityInfo")]
    public class Common_CommodityInfo : IExtensible
    {
        private int _comm_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"comm_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int comm_id
        {
            get { return _comm_id; }
            set { _comm_id = value; }
        }
        /// <summary>
        /// The Name in ProtoMember matters only to tooling that reads schema names; the binary wire
        /// uses only tag 2. Renaming the property keeps binary compatibility, while changing the
        /// tag number would not.
        /// </summary>
        private int _purchse_count = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"purchse_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int purchse_count
        {
            get { return _purchse_count; }
            set { _purchse_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
