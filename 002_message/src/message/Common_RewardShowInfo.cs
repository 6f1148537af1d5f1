/*
 * Message with type, id and count ints under tags 1 to 3, used in lists by ChargeReward_Info. Its
 * tags match the first three of Common_RewardInfo, so a Common_RewardInfo's bytes decode into this
 * type, with tag 4 going to the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Common_RewardShowInfo")]
    public class Common_RewardShowInfo : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// count defaults to 0 and is then omitted from the wire.
        /// </summary>
        private int _count = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
