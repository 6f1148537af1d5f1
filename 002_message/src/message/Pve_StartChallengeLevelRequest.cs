/*
 * Defines the protobuf-net request that starts a challenge level, naming the section, npc and
 * level with three required int fields.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Pve_StartChallengeLevelRequest")]
	public class Pve_StartChallengeLevelRequest : global::ProtoBuf.IExtensible
	{
		public Pve_StartChallengeLevelRequest() {}
		
		private int _section_id;
		/// <summary>
		/// All three ids are required, so each is written even when zero. They hold tags 1 to 3 in
		/// this order, while the finish request carries the same ids at tags 2 to 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		private int _npc_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private int _level_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level_id
		{
			get { return _level_id; }
			set { _level_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
