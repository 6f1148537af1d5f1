/*
 * Protobuf response with an integer result (tag 1), an optional nested Common_RewardInfo called
 * left_res (tag 2) and an integer need_refresh (tag 3).
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_ResetMultiBattleTimeResponse")]
    public class Pve_ResetMultiBattleTimeResponse : IExtensible
    {
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null by default and omitted when null, so receivers must handle a missing left_res. If
        /// it is set to a new Common_RewardInfo, the nested message is still sent, with key 0x12
        /// and length 0, even when all of its own fields are default.
        /// </summary>
        private Common_RewardInfo _left_res = null;
        [ProtoMember(2, IsRequired = false, Name=@"left_res", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Common_RewardInfo left_res
        {
            get { return _left_res; }
            set { _left_res = value; }
        }
        /// <summary>
        /// Tag 3 gives the key byte 0x18, so need_refresh 1 is sent as 18 01, and 0 is dropped from
        /// the wire.
        /// </summary>
        private int _need_refresh = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"need_refresh", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int need_refresh
        {
            get { return _need_refresh; }
            set { _need_refresh = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
