/*
 * Message with a spirit_level int and two nested Common_RewardInfo values, spirit and bonus, under
 * tags 2 and 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Cultivation_GetHighQuaResult")]
    public class Cultivation_GetHighQuaResult : IExtensible
    {
        private int _spirit_level = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"spirit_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int spirit_level
        {
            get { return _spirit_level; }
            set { _spirit_level = value; }
        }
        /// <summary>
        /// spirit and bonus start as null and stay null after decoding unless their tag is present.
        /// A null one is not written, so callers must check each before reading its fields.
        /// </summary>
        private Common_RewardInfo _spirit = null;
        [ProtoMember(2, IsRequired = false, Name=@"spirit", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo spirit
        {
            get { return _spirit; }
            set { _spirit = value; }
        }
        private Common_RewardInfo _bonus = null;
        [ProtoMember(3, IsRequired = false, Name=@"bonus", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo bonus
        {
            get { return _bonus; }
            set { _bonus = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
