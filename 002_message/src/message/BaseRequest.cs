/*
 * Defines a protobuf-net message with two optional string fields, name at field 1 and number at
 * field 2, plus a store for fields the class does not declare. Both strings start empty and are
 * not written while empty, so a missing field reads back as an empty string.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
    [Serializable, ProtoContract(Name = @"BaseRequest")]
    public class BaseRequest : IExtensible
    {
        /// <summary>
        /// Holds wire fields that match no declared member, so they survive a read-then-write;
        /// GetExtensionObject creates it only on demand.
        /// </summary>
        private IExtension extensionObject;

        private string _name = string.Empty;
        private string _number = string.Empty;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string number
        {
            get { return _number; }
            set { _number = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
