/*
 * Defines the protobuf-net request for finishing a challenge level. It identifies the section, npc
 * and level, and carries the outcome, a nested Match_Result, a drop value and a use_magic_weapon
 * value. No field is required, so an empty message is valid on the wire and reads back as all
 * zeros with a null result.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_FinishChallengeLevelRequest")]
	public class Pve_FinishChallengeLevelRequest : global::ProtoBuf.IExtensible
	{
		public Pve_FinishChallengeLevelRequest() {}
		
		/// <summary>
		/// is_win is an int; a zero cannot be told apart from an omitted field, because zero is the
		/// default and is not written.
		/// </summary>
		private int _is_win;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="is_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int is_win
		{
			get { return _is_win; }
			set { _is_win = value; }
		}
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
		/// <summary>
		/// A nested message whose default is null, so it is left out entirely when unset and stays
		/// null on a reader that did not receive it.
		/// </summary>
		private Match_Result _result = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Match_Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _drop_value;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="drop_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int drop_value
		{
			get { return _drop_value; }
			set { _drop_value = value; }
		}
		private int _use_magic_weapon;
		/// <summary>
		/// Sent as an int like is_win, so only zero is dropped; any nonzero value is written as it
		/// is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="use_magic_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int use_magic_weapon
		{
			get { return _use_magic_weapon; }
			set { _use_magic_weapon = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
