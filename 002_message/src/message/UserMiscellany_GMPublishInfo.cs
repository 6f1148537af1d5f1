/*
 * Holds one protobuf-net message with four ints and a string, under tags 1 to 5. The ints are
 * varints skipped when zero; the string is UTF-8 length-prefixed and skipped when it equals its
 * empty default. A receiver keeps the initializers for any field that was not sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_GMPublishInfo")]
    public class UserMiscellany_GMPublishInfo : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _cycle = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"cycle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cycle
        {
            get { return _cycle; }
            set { _cycle = value; }
        }
        private int _start_time = default(int);
        /// <summary>
        /// start_time and end_time are separate 32-bit ints; nothing in this class checks that one
        /// comes before the other.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private int _end_time = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private string _info = "";
        /// <summary>
        /// Setting null is allowed by the setter; a null is not written, so the receiver keeps the
        /// empty initializer.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
