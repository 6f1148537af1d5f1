/*
 * Asks with one optional integer, refresh_id, in field 1. A refresh_id of 0 equals the default and
 * is dropped, so the request then serializes to zero bytes and decodes back with refresh_id 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_getScoreRankRequest")]
    public class LimitRefresh_getScoreRankRequest : IExtensible
    {
        private int _refresh_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"refresh_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refresh_id
        {
            get { return _refresh_id; }
            set { _refresh_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
