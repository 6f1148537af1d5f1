/*
 * Asks to start occupying a cave, naming the cave by cave and area id and its holder by sid and
 * id. All four members are optional protobuf-net varints, skipped at zero.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_StartOccupyRequest")]
	public class Cave_StartOccupyRequest : global::ProtoBuf.IExtensible
	{
		
		private int _cave_id;
		private int _area_id;
		private int _owner_sid;
		private long _owner_id;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_StartOccupyRequest()
		{
		}
		
		/// <summary>
		/// The tags and types are the same as in Cave_RobRequest, so both messages encode
		/// identically for the same values.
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
		/// owner_sid is tag 3. Example: sid 2 is written as key 0x18 then 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="owner_sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_sid
		{
			get { return _owner_sid; }
			set { _owner_sid = value; }
		}
		/// <summary>
		/// owner_id is a 64-bit varint under tag 4, keyed 0x20. Zero is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		/// <summary>
		/// Fields with unknown tags are held here and written back unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
