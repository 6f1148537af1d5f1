/*
 * Reply message with a result code and left_gold, both ints under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Couple_BuyScoreResponse")]
    public class Couple_BuyScoreResponse : IExtensible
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
        /// left_gold decodes as 0 both when the sender wrote 0 and when it left the field out,
        /// since 0 is the default.
        /// </summary>
        private int _left_gold = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
