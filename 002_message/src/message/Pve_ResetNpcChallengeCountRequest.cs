/*
 * Protobuf request that names a section_id (tag 1) and an npc_id (tag 2), both TwosComplement
 * integers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Pve_ResetNpcChallengeCountRequest")]
    public class Pve_ResetNpcChallengeCountRequest : IExtensible
    {
        /// <summary>
        /// Both fields default to 0 and are then omitted, so a receiver sees 0 for an unset id. For
        /// section_id 5 and npc_id 2 the payload is 08 05 10 02, with the fields written in tag
        /// order.
        /// </summary>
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
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
