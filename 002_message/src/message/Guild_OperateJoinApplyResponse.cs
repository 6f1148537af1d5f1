/*
 * A protobuf-net reply holding a required result code, an optional 64-bit target_id and an
 * optional nested Guild_MemberInfo message, member, at field 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_OperateJoinApplyResponse")]
    public class Guild_OperateJoinApplyResponse : IExtensible
    {
        private int _ret;
        private long _target_id;
        /// <summary>
        /// Left null until assigned. With DefaultValue(null), an unset member is not written, and a
        /// reader that gets no field 3 leaves member null, so callers check it before use.
        /// </summary>
        private Guild_MemberInfo _member;
        private IExtension extensionObject;

        public Guild_OperateJoinApplyResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }

        /// <summary>
        /// When present, member is encoded as a length-delimited submessage under key byte 26
        /// (field 3, wire type 2), with its own fields nested inside.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild_MemberInfo member
        {
            get { return _member; }
            set { _member = value; }
        }
    }
}
