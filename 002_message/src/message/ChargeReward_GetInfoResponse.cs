/*
 * Holds one protobuf-net message with a result code, an activity_id, a cur_day and a list of
 * ChargeReward_Info entries under tags 1 to 4. Any tag it does not know is kept in the extension
 * object, so it is written back out on re-serialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ChargeReward_GetInfoResponse")]
    public class ChargeReward_GetInfoResponse : IExtensible
    {
        private int _ret = default(int);
        /// <summary>
        /// Because the default is 0, protobuf-net skips ret when it is 0, so a reader cannot tell
        /// an unset value from an explicit 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private long _activity_id = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _cur_day = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"cur_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cur_day
        {
            get { return _cur_day; }
            set { _cur_day = value; }
        }
        /// <summary>
        /// The list is built once and has no setter. protobuf-net adds decoded items to it, so
        /// decoding into an existing instance appends to what is already there.
        /// </summary>
        private readonly List<ChargeReward_Info> _rewards = new List<ChargeReward_Info>();
        [ProtoMember(4, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<ChargeReward_Info> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
