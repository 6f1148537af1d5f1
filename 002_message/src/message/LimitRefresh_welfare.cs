/*
 * Carries four integer fields of a limit-refresh welfare record as a protobuf-net contract, so it
 * can be written to and read from the protobuf wire format by tag number. Fields left at zero are
 * skipped on write, and fields with tags this class does not know are kept in the extension store.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_welfare")]
    public class LimitRefresh_welfare : IExtensible
    {
        private long _activity_id = default(long);
        /// <summary>
        /// Tag 1 identifies this field on the wire. Because the default is 0, an activity_id of 0
        /// is not written and reads back as 0, so a receiver cannot tell zero from absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _start_time = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private int _end_time = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private int _has_reward = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"has_reward", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int has_reward
        {
            get { return _has_reward; }
            set { _has_reward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
