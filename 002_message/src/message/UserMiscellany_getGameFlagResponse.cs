/*
 * Response message pairing an integer ret with one nested Common_NewNotice message, as fields 1
 * and 2 of the contract.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_getGameFlagResponse")]
    public class UserMiscellany_getGameFlagResponse : IExtensible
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
        /// Null by default and not written while null; after reading, it stays null unless the
        /// input held field 2, so callers must check before touching the notice.
        /// </summary>
        private Common_NewNotice _notice = null;
        [ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_NewNotice notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
