/*
 * A protobuf-net request with an optional 64-bit target_id (field 1) and an optional int is_agree
 * (field 2).
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_OperateJoinApplyRequest")]
    public class Guild_OperateJoinApplyRequest : IExtensible
    {
        private long _target_id;
        private int _is_agree;
        private IExtension extensionObject;

        public Guild_OperateJoinApplyRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// A long with TwosComplement is a plain varint; 0 is the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }

        /// <summary>
        /// is_agree is an int on the wire, not a bool. Its default 0 is also what a reader sees
        /// when the field is absent, so a message with only target_id set decodes with is_agree 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"is_agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_agree
        {
            get { return _is_agree; }
            set { _is_agree = value; }
        }
    }
}
