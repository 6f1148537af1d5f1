/*
 * A protobuf-net reply holding a required result code, an optional string and an optional int.
 * Wire order follows the tag numbers (ret 1, new_name 2, left_gold 3), not the order of the
 * backing fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_ChangeNameResponse")]
    public class Guild_ChangeNameResponse : IExtensible
    {
        private string _new_name = string.Empty;
        private int _ret;
        private int _left_gold;
        /// <summary>
        /// Holds any fields the reader did not recognize, created lazily through
        /// Extensible.GetExtensionObject, so they are kept and written back when the object is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;

        public Guild_ChangeNameResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// IsRequired makes ret always serialized, so a zero result still produces the two bytes
        /// 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string new_name
        {
            get { return _new_name; }
            set { _new_name = value; }
        }

        /// <summary>
        /// With the zero default, a left_gold of 0 is omitted and a reader gets 0 from the field
        /// initializer, so absent and zero cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
    }
}
