/*
 * Request message carrying one repeated field, partner_info, a list of User_GeneralLocInfo
 * sub-messages under field number 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_ChangePartnerRequest")]
    public class User_ChangePartnerRequest : IExtensible
    {
        /// <summary>
        /// Allocated once and get-only; deserializing appends to it, and an empty list sends no
        /// field.
        /// </summary>
        private readonly List<User_GeneralLocInfo> _partner_info = new List<User_GeneralLocInfo>();
        [ProtoMember(1, Name=@"partner_info", DataFormat = DataFormat.Default)]
        public List<User_GeneralLocInfo> partner_info
        {
            get { return _partner_info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
