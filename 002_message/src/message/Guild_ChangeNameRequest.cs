/*
 * A protobuf-net message with one optional string field, new_name, sent as field 1 under key byte
 * 10 (field 1 shifted left three bits, plus wire type 2 for length-delimited).
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_ChangeNameRequest")]
    public class Guild_ChangeNameRequest : IExtensible
    {
        /// <summary>
        /// Starts empty so a new instance never returns null; empty equals the declared default, so
        /// an unset name is left off the wire.
        /// </summary>
        private string _new_name = string.Empty;
        private IExtension extensionObject;

        public Guild_ChangeNameRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string new_name
        {
            get { return _new_name; }
            set { _new_name = value; }
        }
    }
}
