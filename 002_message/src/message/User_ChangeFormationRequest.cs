/*
 * Request message whose only field is a repeated list of User_GeneralLocInfo entries under field
 * 1, each entry written as its own tagged sub-message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_ChangeFormationRequest")]
    public class User_ChangeFormationRequest : IExtensible
    {
        /// <summary>
        /// Never null; fill it in place, since there is no setter.
        /// </summary>
        private readonly List<User_GeneralLocInfo> _formation = new List<User_GeneralLocInfo>();
        [ProtoMember(1, Name=@"formation", DataFormat = DataFormat.Default)]
        public List<User_GeneralLocInfo> formation
        {
            get { return _formation; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
