/*
 * Reports the end of a challenge with a section id, an npc id and a Match_Result object under tags
 * 1 to 3. The two ids are varints omitted when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"MagicWeaponPve_EndChallengeRequest")]
    public class MagicWeaponPve_EndChallengeRequest : IExtensible
    {
        private int _section_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"section_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int section_id
        {
            get { return _section_id; }
            set { _section_id = value; }
        }
        private int _npc_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        /// <summary>
        /// protobuf-net writes a non-null result as a nested field using its own contract and skips
        /// it when null. After a read it stays null if the sender never set it.
        /// </summary>
        private Match_Result _result = null;
        [ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Match_Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
