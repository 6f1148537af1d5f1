/*
 * A protobuf-net reply with a required result code and three optional ints, visit_level,
 * contribute and visit_count, at tags 2 to 4.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_VisitGodInfoResponse")]
    public class Guild_VisitGodInfoResponse : IExtensible
    {
        private int _ret;
        private int _visit_level;
        private int _contribute;
        private int _visit_count;
        /// <summary>
        /// Keeps fields whose tags this type does not define, so they pass unchanged through a
        /// decode-and-encode cycle.
        /// </summary>
        private IExtension extensionObject;

        public Guild_VisitGodInfoResponse() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// ret is IsRequired and so always written, even as 0; the other three fields are left out
        /// when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"visit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int visit_level
        {
            get { return _visit_level; }
            set { _visit_level = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        /// <summary>
        /// For example, ret 0, visit_level 2 and visit_count 0 serialize to 0x08 0x00 0x10 0x02,
        /// with visit_count dropped; the reader's visit_count is 0 either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"visit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int visit_count
        {
            get { return _visit_count; }
            set { _visit_count = value; }
        }
    }
}
