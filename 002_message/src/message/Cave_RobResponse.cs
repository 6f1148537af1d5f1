/*
 * Returns the start of a rob: a required status code, the cave and area ids, the cave as a
 * Cave_Info, a silver amount, the holder as a Common_PvpUserInfo, and energy and energy_time
 * values. Except for ret, every member is optional and is omitted at its default. It carries the
 * same members as Cave_StartOccupyResponse but under different tags.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_RobResponse")]
	public class Cave_RobResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private int _cave_id;
		private int _area_id;
		private Cave_Info _cave;
		private int _silver;
		private Common_PvpUserInfo _owner;
		private int _energy;
		private int _energy_time;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_RobResponse()
		{
		}
		
		/// <summary>
		/// ret is required and always encoded, even when zero.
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
		/// cave uses tag 4 here, but tag 6 in Cave_StartOccupyResponse. The two responses are not
		/// wire-compatible, and each must be decoded with its own type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// A silver of 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int silver
		{
			get { return _silver; }
			set { _silver = value; }
		}
		/// <summary>
		/// owner is a nested message under tag 6 with key 0x32. When null, it is skipped and stays
		/// null on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Common_PvpUserInfo owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		/// <summary>
		/// energy and energy_time are tags 7 and 8 here, but tags 4 and 5 in the occupy response.
		/// Both are int varints, omitted when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy_time
		{
			get { return _energy_time; }
			set { _energy_time = value; }
		}
		/// <summary>
		/// Unknown tags are stored here so that re-encoding keeps them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
