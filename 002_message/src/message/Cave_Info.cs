/*
 * Describes one cave for the protobuf-net wire: its ids, the holder's ids, name, guild, level, vip
 * level and power, and counters and time values for battles, inspiring and robbing. Every member
 * is optional and is skipped when it equals its default, so a sparsely filled cave stays small.
 * Cave_SelfInfo, Cave_GetAreaInfoResponse and the rob and occupy responses embed it as a nested
 * message.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_Info")]
	public class Cave_Info : global::ProtoBuf.IExtensible
	{
		
		private int _cave_id;
		private int _area_id;
		private int _owner_sid;
		private long _owner_id;
		/// <summary>
		/// The strings start as empty, matching their DefaultValue(""). A fresh instance therefore
		/// reads as empty rather than null, and an empty name is not written.
		/// </summary>
		private string _owner_name = string.Empty;
		private int _start_time;
		private int _guild_id;
		private string _guild_name = string.Empty;
		private int _owner_level;
		private int _inspire_count;
		private int _owner_mtid;
		private int _owner_vip_level;
		private int _owner_power;
		private int _battle_left_time;
		private int _rob_count;
		private int _last_rob_time;
		private global::ProtoBuf.IExtension extensionObject;

		public Cave_Info()
		{
		}

		/// <summary>
		/// Tags 1 through 15 take a one-byte key. For example, cave_id 7 encodes as 0x08 0x07.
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="owner_sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_sid
		{
			get { return _owner_sid; }
			set { _owner_sid = value; }
		}
		/// <summary>
		/// owner_id is a 64-bit varint. Under two's-complement varint form a negative value takes
		/// ten bytes, while small positive ids take one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		/// <summary>
		/// owner_name carries tag 6 but is declared before start_time, which carries tag 5. Only
		/// the tag numbers identify fields on the wire, so this order does not matter, but the
		/// numbers must never change. Its key is (6 &lt;&lt; 3) | 2 = 0x32.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="owner_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string owner_name
		{
			get { return _owner_name; }
			set { _owner_name = value; }
		}
		/// <summary>
		/// start_time is a plain int varint under tag 5, so 0 is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}
		/// <summary>
		/// guild_name, under tag 8, is written as key 0x42, then a length, then the UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="owner_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_level
		{
			get { return _owner_level; }
			set { _owner_level = value; }
		}
		/// <summary>
		/// inspire_count, owner_mtid, owner_vip_level and owner_power all follow the same rule: a
		/// zero is not sent and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="inspire_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inspire_count
		{
			get { return _inspire_count; }
			set { _inspire_count = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="owner_mtid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_mtid
		{
			get { return _owner_mtid; }
			set { _owner_mtid = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="owner_vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_vip_level
		{
			get { return _owner_vip_level; }
			set { _owner_vip_level = value; }
		}
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="owner_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_power
		{
			get { return _owner_power; }
			set { _owner_power = value; }
		}
		/// <summary>
		/// battle_left_time and the two rob fields are ints as well; any unit is set by their
		/// producer, not by this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="battle_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battle_left_time
		{
			get { return _battle_left_time; }
			set { _battle_left_time = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="rob_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rob_count
		{
			get { return _rob_count; }
			set { _rob_count = value; }
		}
		/// <summary>
		/// Tag 16 is the first to need a two-byte key: 16 &lt;&lt; 3 = 128, which encodes as 0x80
		/// 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="last_rob_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int last_rob_time
		{
			get { return _last_rob_time; }
			set { _last_rob_time = value; }
		}
		/// <summary>
		/// Unknown fields from newer senders are kept here and written back unchanged.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
