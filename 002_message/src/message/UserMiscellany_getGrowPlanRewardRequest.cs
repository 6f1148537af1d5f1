/*
 * Request message carrying plan_id as protobuf field 1, a varint; since its default is 0, a
 * plan_id of 0 produces an empty message that reads back the same as one where the id was never
 * set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"UserMiscellany_getGrowPlanRewardRequest")]
    public class UserMiscellany_getGrowPlanRewardRequest : IExtensible
    {
        private int _plan_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"plan_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int plan_id
        {
            get { return _plan_id; }
            set { _plan_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
