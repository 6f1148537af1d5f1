/*
 * Protobuf response that carries a single integer, need_refresh, as field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_CheckRefreshChallengeCountResponse")]
    public class Pve_CheckRefreshChallengeCountResponse : IExtensible
    {
        /// <summary>
        /// A value of 0 matches the DefaultValue and is not written. Setting it to 1 emits the
        /// bytes 08 01: the key (1 &lt;&lt; 3) | 0, then the varint value.
        /// </summary>
        private int _need_refresh = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"need_refresh", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int need_refresh
        {
            get { return _need_refresh; }
            set { _need_refresh = value; }
        }
        /// <summary>
        /// Holds fields this class does not declare, so they survive a read-then-write round trip.
        /// GetExtensionObject creates it lazily, only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
