/*
 * Describes one entry of the robbed_user_info list as a protobuf-net message with a long, a
 * string, two ints and a repeated int list. Scalars are skipped when equal to their defaults, zero
 * or an empty string. Decoding appends to the readonly list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"TreasureChipRob_RobbedUserShowInfo")]
    public class TreasureChipRob_RobbedUserShowInfo : IExtensible
    {
        /// <summary>
        /// A 64-bit field, so ids beyond the int range survive; the varint grows to up to ten bytes
        /// for large or negative values.
        /// </summary>
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Written as a UTF-8 length-prefixed field; a value equal to the empty-string default is
        /// not written, and a receiver then keeps the initializer.
        /// </summary>
        private string _user_name = "";
        [ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private int _main_temid = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"main_temid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_temid
        {
            get { return _main_temid; }
            set { _main_temid = value; }
        }
        private int _main_level = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"main_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int main_level
        {
            get { return _main_level; }
            set { _main_level = value; }
        }
        /// <summary>
        /// Each id gets its own tag 5 key because the list is not packed; the order of Add calls is
        /// the wire order.
        /// </summary>
        private readonly List<int> _general_tem_ids = new List<int>();
        [ProtoMember(5, Name=@"general_tem_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> general_tem_ids
        {
            get { return _general_tem_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
