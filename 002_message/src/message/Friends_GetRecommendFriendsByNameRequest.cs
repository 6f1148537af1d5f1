/*
 * Request with one string, friend_name, as protobuf field 1. It starts as the empty string, which
 * matches its DefaultValue and so is not written. Any non-empty value goes out as UTF-8 with a
 * length prefix.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Friends_GetRecommendFriendsByNameRequest")]
    public class Friends_GetRecommendFriendsByNameRequest : IExtensible
    {
        private string _friend_name = "";
        [ProtoMember(1, IsRequired = false, Name=@"friend_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string friend_name
        {
            get { return _friend_name; }
            set { _friend_name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
