/*
 * Names a cave by its cave id and area id for an inspire request, as a protobuf-net message with
 * two optional varints.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_InspireRequest")]
	public class Cave_InspireRequest : global::ProtoBuf.IExtensible
	{
		
		private int _cave_id;
		private int _area_id;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_InspireRequest()
		{
		}
		
		/// <summary>
		/// These are the same two leading tags the finish, rob and occupy requests use. A zero id
		/// is not written and reads back as zero.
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
		/// <summary>
		/// Fields with unknown tags survive a round trip through this extension object.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
