/*
 * Defines the Arena_RobotInfo protobuf-net submessage, with two optional ints, robot_id and
 * robot_rank, at tags 1 and 2. The arena responses use it in their robots lists and in the single
 * robot field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Arena_RobotInfo")]
    public class Arena_RobotInfo : IExtensible
    {
        private int _robot_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"robot_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int robot_id
        {
            get { return _robot_id; }
            set { _robot_id = value; }
        }
        /// <summary>
        /// Zero in either field is not written, so an instance with both fields zero encodes as an
        /// empty submessage.
        /// </summary>
        private int _robot_rank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"robot_rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int robot_rank
        {
            get { return _robot_rank; }
            set { _robot_rank = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
