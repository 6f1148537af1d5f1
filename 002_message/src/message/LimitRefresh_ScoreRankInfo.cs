/*
 * Describes one ranked player with six optional fields: a 64-bit user_id, a string name and four
 * integers, level, vip, score and template_id. LimitRefresh_getScoreRankResponse carries a
 * repeated list of these in its ranks field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_ScoreRankInfo")]
    public class LimitRefresh_ScoreRankInfo : IExtensible
    {
        /// <summary>
        /// Written as a varint of up to ten bytes, seven bits per byte; a user_id of 1,000,000
        /// needs three bytes, since it lies between 2^14 and 2^21.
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
        /// An empty name matches the DefaultValue and is omitted; a non-empty name is sent as its
        /// UTF-8 byte length followed by the bytes, so a three-letter ASCII name costs one tag
        /// byte, one length byte and three data bytes.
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
        private int _vip = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _score = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _template_id = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
