/*
 * Defines a protobuf-net message with an int ret at tag 1 and a repeated Activity_notice list at
 * tag 2. Each notice is written as its own submessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_getNoticeResponse")]
    public class Activity_getNoticeResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Item order is preserved through serialization. Merging into a non-empty instance appends
        /// to the existing items instead of replacing them.
        /// </summary>
        private readonly List<Activity_notice> _notices = new List<Activity_notice>();
        [ProtoMember(2, Name=@"notices", DataFormat = DataFormat.Default)]
        public List<Activity_notice> notices
        {
            get { return _notices; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
