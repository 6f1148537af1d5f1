/*
 * Defines a request with an integer level and an optional nested result message. The nested
 * message is written only when non-null, and a 0 level is omitted.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Tower_FinishNormalLevelRequest")]
    public class Tower_FinishNormalLevelRequest : IExtensible
    {
        /// <summary>
        /// Tag 1. It reads back as 0 when absent.
        /// </summary>
        private int _current_level = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"current_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        /// <summary>
        /// Stays null unless tag 2 was present on the wire. Readers must null-check before use.
        /// </summary>
        private Match_Result _result = null;
        [ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
