/*
 * Groups six optional fields describing one refresh_id's state: five integers (refresh_id, score,
 * free_refresh_time, next_refresh_time, next_high_general) and a bool, can_score_refresh, in field
 * 3. The buy, score-refresh, self-refresh, getInfo and refresh responses in this document nest it
 * as a sub-message, under the name refresh or info.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_OneRefreshGeneral")]
    public class LimitRefresh_OneRefreshGeneral : IExtensible
    {
        private int _refresh_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"refresh_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refresh_id
        {
            get { return _refresh_id; }
            set { _refresh_id = value; }
        }
        private int _score = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// A bool is written as a one-byte varint, and false, the default, is skipped, so only true
        /// ever reaches the wire for this field.
        /// </summary>
        private bool _can_score_refresh = false;
        [ProtoMember(3, IsRequired = false, Name=@"can_score_refresh", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool can_score_refresh
        {
            get { return _can_score_refresh; }
            set { _can_score_refresh = value; }
        }
        /// <summary>
        /// free_refresh_time and next_refresh_time are plain ints with no unit or range enforced
        /// here; 0 is skipped on write, so an unset value and a real 0 decode the same.
        /// </summary>
        private int _free_refresh_time = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"free_refresh_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int free_refresh_time
        {
            get { return _free_refresh_time; }
            set { _free_refresh_time = value; }
        }
        private int _next_refresh_time = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"next_refresh_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int next_refresh_time
        {
            get { return _next_refresh_time; }
            set { _next_refresh_time = value; }
        }
        private int _next_high_general = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"next_high_general", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int next_high_general
        {
            get { return _next_high_general; }
            set { _next_high_general = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
