/*
 * Protobuf message that describes one ranking entry: a 64-bit id, a string name and five integer
 * fields on tags 1 to 7. It is the element type of Pve_GetPveRankInfoResponse.infos. Every field
 * is optional and defaults to 0 or the empty string, and those defaults are not written on the
 * wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_RankPlayerInfo")]
    public class Pve_RankPlayerInfo : IExtensible
    {
        /// <summary>
        /// Only id is 64-bit; the other numeric fields are int. Whatever the property is called,
        /// the tag number 1 is what the peer matches on.
        /// </summary>
        private long _id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Initialized to the empty string rather than null, so a read with no tag-2 field yields
        /// "". A non-empty name is written as UTF-8 bytes after a length prefix.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _level = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _vip_level = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        /// <summary>
        /// A value of 0 is omitted like the other int fields, and the receiver cannot distinguish
        /// it from an unset field.
        /// </summary>
        private int _mid = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        private int _section_id = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        /// <summary>
        /// Like the other int fields, star is a TwosComplement varint. A value of 3 is the single
        /// byte 03 after key 0x38, while a negative value would take ten bytes.
        /// </summary>
        private int _star = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Keeps unknown fields received from the peer, so a forwarded entry does not lose them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
