/*
 * Reply message with eight scalar int fields under tags 1 to 8: a result code, charge_id,
 * charge_count, left_gold, is_first, is_month_add, vip_lev and vip_exp. It has no nested messages
 * or lists, so decoding only sets these ints. Any tag above 8 lands in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Charge_queryChargeResultResponse")]
    public class Charge_queryChargeResultResponse : IExtensible
    {
        /// <summary>
        /// Every field here defaults to 0 and is left out of the wire when 0, so a decoded 0 means
        /// either an explicit 0 or a field that was never sent.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _charge_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"charge_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int charge_id
        {
            get { return _charge_id; }
            set { _charge_id = value; }
        }
        private int _charge_count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"charge_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int charge_count
        {
            get { return _charge_count; }
            set { _charge_count = value; }
        }
        /// <summary>
        /// left_gold is written as a plain varint like the other fields, so a negative value still
        /// decodes correctly but takes ten bytes.
        /// </summary>
        private int _left_gold = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"left_gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int left_gold
        {
            get { return _left_gold; }
            set { _left_gold = value; }
        }
        /// <summary>
        /// is_first and is_month_add are ints rather than bools; 0 is their default, and the code
        /// attaches no meaning to any other value.
        /// </summary>
        private int _is_first = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"is_first", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_first
        {
            get { return _is_first; }
            set { _is_first = value; }
        }
        private int _is_month_add = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"is_month_add", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int is_month_add
        {
            get { return _is_month_add; }
            set { _is_month_add = value; }
        }
        /// <summary>
        /// vip_lev and vip_exp are separate fields, and nothing in this class ties one to the
        /// other.
        /// </summary>
        private int _vip_lev = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"vip_lev", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip_lev
        {
            get { return _vip_lev; }
            set { _vip_lev = value; }
        }
        private int _vip_exp = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"vip_exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip_exp
        {
            get { return _vip_exp; }
            set { _vip_exp = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
