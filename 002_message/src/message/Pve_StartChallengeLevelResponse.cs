/*
 * Defines the protobuf-net reply to a start-challenge request: a required int result, then
 * optional echoes of the section, npc and level ids, energy values, a need_refresh value and a
 * nested Common_BattleDrop. Only result is always present. The optional ints are skipped when zero
 * and drop when null, so a reader of a bare reply sees zeros and a null drop.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_StartChallengeLevelResponse")]
	public class Pve_StartChallengeLevelResponse : global::ProtoBuf.IExtensible
	{
		public Pve_StartChallengeLevelResponse() {}
		
		/// <summary>
		/// Shares its name with Pve_FinishChallengeLevelRequest.result, but here it is an int, not
		/// a Match_Result message.
		/// </summary>
		private int _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The ids use tags 2 to 4 here, one higher than in the start request, since tag 1 holds
		/// result.
		/// </summary>
		private int _section_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		private int _npc_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private int _level_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level_id
		{
			get { return _level_id; }
			set { _level_id = value; }
		}
		private int _need_refresh;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="need_refresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int need_refresh
		{
			get { return _need_refresh; }
			set { _need_refresh = value; }
		}
		/// <summary>
		/// left_energy and energy_time are plain ints, and zero values are not sent.
		/// </summary>
		private int _left_energy;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="left_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_energy
		{
			get { return _left_energy; }
			set { _left_energy = value; }
		}
		private int _energy_time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy_time
		{
			get { return _energy_time; }
			set { _energy_time = value; }
		}
		/// <summary>
		/// A nested message that is null by default; when it is absent on the wire it stays null,
		/// so readers have to check it before use.
		/// </summary>
		private Common_BattleDrop _drop = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Common_BattleDrop drop
		{
			get { return _drop; }
			set { _drop = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
