/*
 * Declares the request and reply for starting a magic weapon PVE challenge, which protobuf-net
 * serializes by field number. The request names a section and an NPC. The reply carries a required
 * result code and echoes the section and NPC ids. It also reports the remaining challenge count,
 * an energy value and the energy's last update time.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	/// <summary>
	/// Both ids are optional with a default of 0, so a request for section 0 and NPC 0 serializes
	/// to an empty message. The ids are plain varints: 5 is the single byte 0x05 after its tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_StartChallengeRequest")]
	public class MagicWeaponPve_StartChallengeRequest : global::ProtoBuf.IExtensible
	{
		private int _section_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		private int _npc_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// protobuf-net matches members by number, so both sides must agree on numbers 1 to 6. Only ret
	/// is always written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_StartChallengeReponse")]
	public class MagicWeaponPve_StartChallengeReponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private int _challenge_times_left;
		/// <summary>
		/// A value of 0 is omitted, so a reply with no challenges left looks the same on the wire
		/// as one that never set the field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"challenge_times_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int challenge_times_left
		{
			get { return _challenge_times_left; }
			set { _challenge_times_left = value; }
		}
		private int _section_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		private int _npc_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private int _energy;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		private int _last_update_energy_time;
		/// <summary>
		/// Sent as a plain int varint alongside energy. Nothing here fixes a unit, so both ends
		/// must agree on how the number is read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"last_update_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int last_update_energy_time
		{
			get { return _last_update_energy_time; }
			set { _last_update_energy_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
