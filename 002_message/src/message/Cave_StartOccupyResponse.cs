/*
 * Returns the start of an occupation: a required status code, the cave and area ids, energy and
 * energy_time, the cave as a Cave_Info, and the holder as a Common_PvpUserInfo. Every member but
 * ret is optional and is left out at its default. Its members match Cave_RobResponse, but its tag
 * order differs, so the two cannot be swapped on the wire.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_StartOccupyResponse")]
	public class Cave_StartOccupyResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private int _cave_id;
		private int _area_id;
		private int _energy;
		private int _energy_time;
		private Cave_Info _cave;
		private Common_PvpUserInfo _owner;
		private global::ProtoBuf.IExtension extensionObject;
		public Cave_StartOccupyResponse()
		{
		}
		
		/// <summary>
		/// ret is always encoded, even when zero, because it is marked required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cave_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cave_id
		{
			get { return _cave_id; }
			set { _cave_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		/// <summary>
		/// energy is tag 4 here, the tag Cave_RobResponse gives to cave. Decoding this message as
		/// that type would read an int varint where a nested message is expected.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		/// <summary>
		/// energy_time is tag 5, an int varint omitted when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy_time
		{
			get { return _energy_time; }
			set { _energy_time = value; }
		}
		/// <summary>
		/// cave is tag 6 here, keyed 0x32. A null cave is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// owner is the nested message under tag 7, keyed 0x3A. It stays null when the sender
		/// leaves it out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Common_PvpUserInfo owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		/// <summary>
		/// Unknown tags are stored here so that re-encoding preserves them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
