/*
 * Sends three optional integers, refresh_id, cost and procent, in fields 1 to 3 of a protobuf-net
 * message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"LimitRefresh_BuyRefreshNumberRequest")]
    public class LimitRefresh_BuyRefreshNumberRequest : IExtensible
    {
        /// <summary>
        /// A refresh_id of 0 cannot be told apart from an absent one after decoding, since 0 is the
        /// default and is skipped when writing.
        /// </summary>
        private int _refresh_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"refresh_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int refresh_id
        {
            get { return _refresh_id; }
            set { _refresh_id = value; }
        }
        /// <summary>
        /// The class puts no bounds on cost or procent: a negative value is serialized as it is,
        /// taking ten bytes on the wire, and a value of 0 is not written at all.
        /// </summary>
        private int _cost = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private int _procent = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"procent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int procent
        {
            get { return _procent; }
            set { _procent = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
