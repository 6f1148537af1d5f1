/*
 * Protobuf-net contract with one optional 64-bit user_id in field 1 and an extension store.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"LimitRefresh_getActivitysRequest")]
    public class LimitRefresh_getActivitysRequest : IExtensible
    {
        public LimitRefresh_getActivitysRequest() {}
        
        /// <summary>
        /// Optional with a default of 0, so a user_id of 0 is not written and the receiver reads 0
        /// when the field is missing.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
