/*
 * Answers an area query with a status code, the area id and two repeated lists. my_caves holds
 * Cave_SelfInfo entries, each wrapping a Cave_Info with a position and a buff value. caves holds
 * bare Cave_Info entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_GetAreaInfoResponse")]
	public class Cave_GetAreaInfoResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private int _area_id;
		/// <summary>
		/// The lists are created once and have no setters, so protobuf-net appends decoded items to
		/// them. They are never null, and merging into a reused instance adds to what is already
		/// there. An empty list writes nothing.
		/// </summary>
		private readonly List<Cave_SelfInfo> _my_caves = new List<Cave_SelfInfo>();
		private readonly List<Cave_Info> _caves = new List<Cave_Info>();
		private global::ProtoBuf.IExtension extensionObject;

		public Cave_GetAreaInfoResponse()
		{
		}
		
		/// <summary>
		/// ret is required, so it is written even when zero, unlike the optional fields after it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, Name="my_caves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Cave_SelfInfo> my_caves
		{
			get { return _my_caves; }
		}
	  
		/// <summary>
		/// Each Cave_Info is written as its own length-delimited entry keyed 0x22, not packed;
		/// my_caves entries use key 0x1A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="caves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Cave_Info> caves
		{
			get { return _caves; }
		}

			
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
