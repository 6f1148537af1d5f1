/*
 * Holds the data for finishing a rob battle on one cave: cave and area ids, a result value and
 * replay bytes. All fields are optional protobuf-net members, skipped while they hold defaults.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_RobBattleFinishRequest")]
	public class Cave_RobBattleFinishRequest : global::ProtoBuf.IExtensible
	{
		
		private int _cave_id;
		private int _area_id;
		private Match_Result _result;
		private byte[] _replay;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_RobBattleFinishRequest()
		{
		}
		
		/// <summary>
		/// These tags and types match Cave_FinishOccupyRequest exactly, so the encoded bytes of one
		/// parse as the other. Changing a tag here alone breaks that match.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cave_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cave_id
		{
			get { return _cave_id; }
			set { _cave_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Match_Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The replay is sent as a length-delimited field keyed 0x22. A null array is omitted,
		/// while an empty array produces the key followed by a zero length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] replay
		{
			get { return _replay; }
			set { _replay = value; }
		}
		/// <summary>
		/// protobuf-net stores unrecognised fields here, creating the holder only when asked.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
