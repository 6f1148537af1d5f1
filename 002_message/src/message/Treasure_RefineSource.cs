/*
 * Holds a pair of int fields, source_type and source_id, as protobuf-net tags 1 and 2. Both are
 * varints skipped when zero; the cost list of the refine request is made of these entries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_RefineSource")]
    public class Treasure_RefineSource : IExtensible
    {
        private int _source_type = default(int);
        /// <summary>
        /// With both fields at zero the entry encodes to zero bytes, but it still appears in a list
        /// as an empty nested message.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"source_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }
        private int _source_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"source_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int source_id
        {
            get { return _source_id; }
            set { _source_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
