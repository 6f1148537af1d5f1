/*
 * Holds three optional integers, refresh_id, start_time and end_time, in fields 1 to 3 of a
 * protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_refreshGeneral")]
    public class LimitRefresh_refreshGeneral : IExtensible
    {
        private int _refresh_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"refresh_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refresh_id
        {
            get { return _refresh_id; }
            set { _refresh_id = value; }
        }
        /// <summary>
        /// start_time and end_time are independent ints; the class imposes no order between them,
        /// and either one at 0 is left off the wire and reads back as 0. Each is a varint, so
        /// 1,000,000 takes three bytes after its one-byte tag.
        /// </summary>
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
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
