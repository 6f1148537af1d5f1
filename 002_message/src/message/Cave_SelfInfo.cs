/*
 * Wraps a Cave_Info with a position and a guild buff value. Cave_GetAreaInfoResponse and
 * Cave_InspireResponse carry it as a nested protobuf-net message.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_SelfInfo")]
	public class Cave_SelfInfo : global::ProtoBuf.IExtensible
	{
		
		private int _pos;
		private Cave_Info _cave;
		private int _guild_buff;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_SelfInfo()
		{
		}
		
		/// <summary>
		/// pos is an optional int. A position of 0 is not written, so it cannot be told apart from
		/// unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// The wrapped cave is a nested message keyed 0x12. When null, it is omitted and reads back
		/// as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// guild_buff is an optional int varint, dropped when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="guild_buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int guild_buff
		{
			get { return _guild_buff; }
			set { _guild_buff = value; }
		}
		/// <summary>
		/// protobuf-net keeps unrecognised fields here for later re-encoding.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
