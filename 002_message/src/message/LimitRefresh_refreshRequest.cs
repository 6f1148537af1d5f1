/*
 * Sends refresh_id in field 1 and an integer type in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_refreshRequest")]
    public class LimitRefresh_refreshRequest : IExtensible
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
        /// type is a plain int rather than an enum, so any value round-trips without checking;
        /// LimitRefresh_refreshResponse also declares a type, under the same field number 2.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
