/*
 * Describes one reward record: a 64-bit id, two integers and a repeated list of display entries.
 * It is nested inside list replies. Scalar fields equal to 0 are omitted when writing, and the
 * list adds one tagged entry per element. Each instance owns its own list, so records never share
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"RewardCenter_Info")]
    public class RewardCenter_Info : IExtensible
    {
        /// <summary>
        /// The long is a varint of up to 64 bits. Values above int range keep full precision, and
        /// negatives take 10 bytes.
        /// </summary>
        private long _reward_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private int _reward_from = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"reward_from", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward_from
        {
            get { return _reward_from; }
            set { _reward_from = value; }
        }
        /// <summary>
        /// Stored as a 32-bit int with default 0. A record with create_time 0 is written without
        /// this field.
        /// </summary>
        private int _create_time = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"create_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }
        /// <summary>
        /// A readonly list that protobuf-net appends decoded entries into. It is never null, and an
        /// empty list writes no tag-4 bytes.
        /// </summary>
        private readonly List<Common_RewardShowInfo> _infos = new List<Common_RewardShowInfo>();
        [ProtoMember(4, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<Common_RewardShowInfo> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
