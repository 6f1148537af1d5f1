/*
 * Holds a protobuf-net response with four ints and a repeated list of Treasure_SurplusSource
 * entries. The ints, under tags 1 to 4, are varints omitted when zero. The list is written under
 * tag 5 as one nested message per element and is filled by appending on decode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_RefineTreasureResponse")]
    public class Treasure_RefineTreasureResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _treasure_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"treasure_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int treasure_id
        {
            get { return _treasure_id; }
            set { _treasure_id = value; }
        }
        private int _refine_level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"refine_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refine_level
        {
            get { return _refine_level; }
            set { _refine_level = value; }
        }
        private int _silver = default(int);
        /// <summary>
        /// silver is a 32-bit int; a zero value is not sent, so a receiver cannot tell zero from a
        /// missing field.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        /// <summary>
        /// The list holds Treasure_SurplusSource, not Treasure_RefineSource, so it carries
        /// surplus_num alongside source_type and source_id. It has no setter, so a second decode
        /// into the same object appends after the existing entries.
        /// </summary>
        private readonly List<Treasure_SurplusSource> _surplus_source = new List<Treasure_SurplusSource>();
        [ProtoMember(5, Name=@"surplus_source", DataFormat = DataFormat.Default)]
        public List<Treasure_SurplusSource> surplus_source
        {
            get { return _surplus_source; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
