/*
 * Defines a reply contract made of five optional integers under tags 1 to 5, each defaulting to 0.
 * Zero values are skipped when writing, so a receiver sees an absent field as 0. Any negative
 * value is still a valid varint but takes 10 bytes. No field here is nested or repeated, so a
 * fresh instance is fully populated by one read.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RefreshGeneral_GetInfoResponse")]
    public class RefreshGeneral_GetInfoResponse : IExtensible
    {
        /// <summary>
        /// Tag 1. A missing ret reads back as 0.
        /// </summary>
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _normal_cd = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"normal_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int normal_cd
        {
            get { return _normal_cd; }
            set { _normal_cd = value; }
        }
        private int _high_cd = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"high_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int high_cd
        {
            get { return _high_cd; }
            set { _high_cd = value; }
        }
        /// <summary>
        /// multi_gold_count is a plain int with no range enforced here; any int value round-trips.
        /// </summary>
        private int _multi_gold_count = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"multi_gold_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int multi_gold_count
        {
            get { return _multi_gold_count; }
            set { _multi_gold_count = value; }
        }
        /// <summary>
        /// drop_left uses tag 5 here but tag 7 in the draw reply. Tags are per message, so the two
        /// must not be assumed interchangeable on the wire.
        /// </summary>
        private int _drop_left = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"drop_left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int drop_left
        {
            get { return _drop_left; }
            set { _drop_left = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
