/*
 * Protobuf-net contract with one optional 64-bit user_id in field 1 and an extension store for
 * fields this class does not declare.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"HalfShop_GetShopInfoRequest")]
    public class HalfShop_GetShopInfoRequest : IExtensible
    {
        public HalfShop_GetShopInfoRequest() {}
        
        /// <summary>
        /// Unlike the GuildPve request, user_id is optional here, so a user_id of 0 is left off the
        /// wire entirely and reads back as 0.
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
