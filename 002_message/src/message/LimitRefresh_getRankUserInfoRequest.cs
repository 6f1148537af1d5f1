/*
 * Sends a 64-bit user_id in field 1, instead of the int refresh_id that most LimitRefresh requests
 * here carry; 0 is the default and is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_getRankUserInfoRequest")]
    public class LimitRefresh_getRankUserInfoRequest : IExtensible
    {
        private long _user_id = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
