/*
 * Wraps one long user_id as field 1 of a protobuf-net contract. Apart from the extension slot, the
 * class carries no other data.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace message
{

    [global::ProtoBuf.ProtoContract(Name = @"Guild_GetMembersRequest")]
    [global::System.Serializable]
    public class Guild_GetMembersRequest : global::ProtoBuf.IExtensible
    {
        public Guild_GetMembersRequest() { }

        /// <summary>
        /// user_id defaults to zero, and zero is omitted on the wire. A receiver sees the same zero
        /// whether the field was set to zero or never set.
        /// </summary>
        private long _user_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
