/*
 * Defines a protobuf-net response that pairs an int ret (field 1) with a repeated list of
 * Mail_oneMail entries (field 2). Each entry is written as its own length-delimited record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Mail_getMailsResponse")]
    public class Mail_getMailsResponse : IExtensible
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
        /// The list is created with the instance and has no setter. On deserialization protobuf-net
        /// adds decoded entries to this list instead of replacing it, so a fresh instance that
        /// reads no field-2 records keeps an empty list.
        /// </summary>
        private readonly List<Mail_oneMail> _mails = new List<Mail_oneMail>();
        [ProtoMember(2, Name=@"mails", DataFormat = DataFormat.Default)]
        public List<Mail_oneMail> mails
        {
            get { return _mails; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
