/*
 * Holds five int fields of one protobuf-net message, treasure_id, template_id, exp, level and
 * refine_level, under tags 1 to 5. Each is a varint omitted when zero, so a decoded object has
 * zero in any field the sender left at zero or did not set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_OneTreasure")]
    public class Treasure_OneTreasure : IExtensible
    {
        private int _treasure_id = default(int);
        /// <summary>
        /// Tag 1 is the wire identity of this field; renaming the property keeps compatibility,
        /// changing the number does not.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"treasure_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int treasure_id
        {
            get { return _treasure_id; }
            set { _treasure_id = value; }
        }
        private int _template_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private int _exp = default(int);
        /// <summary>
        /// An int, so exp is capped at 2147483647; a negative value still encodes, but as a
        /// ten-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _refine_level = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"refine_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refine_level
        {
            get { return _refine_level; }
            set { _refine_level = value; }
        }
        /// <summary>
        /// Keeps unknown tags from a newer sender so re-encoding this object does not drop them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
