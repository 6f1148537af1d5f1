/*
 * A protobuf-net request with one optional int, is_gold_visit, at field 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
    [Serializable, ProtoContract(Name = @"Guild_VisitGodRequest")]
    public class Guild_VisitGodRequest : IExtensible
    {
        /// <summary>
        /// An int rather than a bool on the wire. 0 is the default and is omitted, so an empty
        /// message decodes as is_gold_visit 0, while 1 is sent as 0x08 0x01.
        /// </summary>
        private int _is_gold_visit;
        private IExtension extensionObject;

        public Guild_VisitGodRequest() { }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"is_gold_visit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_gold_visit
        {
            get { return _is_gold_visit; }
            set { _is_gold_visit = value; }
        }
    }
}
