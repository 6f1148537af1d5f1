/*
 * Reply message with a result code and an int score under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Couple_VisitResponse")]
    public class Couple_VisitResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// score is signed and written as a plain varint, so a negative score decodes fine but
        /// takes ten bytes; 0 is not written.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
