/*
 * Declares the protobuf-net message types for one request and its reply, which together describe a
 * user's magic weapon PVE state. The request carries only a user id. The reply nests a list of
 * fixed sections, each holding NPC entries and an optional boss, and a list of random sections
 * with their own NPC entries and an end time. It also holds an optional buff record and several
 * counters. Both NPC entry types wrap the same base NPC record, so the two section kinds share one
 * shape. Every type keeps an extension object, so fields it does not declare survive
 * deserialization and reserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	/// <summary>
	/// One fixed section in the reply. On the wire its members are identified by their numbers 1 to
	/// 4, not by their names. Renumbering a member breaks compatibility with the other side, while
	/// renaming the C# property does not.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_SectionInfo")]
	public class MagicWeaponPve_SectionInfo : global::ProtoBuf.IExtensible
	{
		private int _section_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		/// <summary>
		/// A repeated sub-message with no setter: protobuf-net adds decoded entries to this
		/// existing list in wire order, so merging a second payload into the same instance appends
		/// rather than replaces. An empty list writes nothing. Each entry goes out as its own
		/// field-2 record: tag byte 0x12, which is (2 &lt;&lt; 3) | 2, followed by its length.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MagicWeaponPve_NpcInfo> _npcs = new global::System.Collections.Generic.List<MagicWeaponPve_NpcInfo>();
		[global::ProtoBuf.ProtoMember(2, Name = @"npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicWeaponPve_NpcInfo> npcs
		{
			get { return _npcs; }
		}
		  
		private int _pass;
		/// <summary>
		/// Optional with a default of 0, so a pass of 0 is left off the wire and reads back as 0.
		/// The receiver cannot tell an absent value from a zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		/// <summary>
		/// Null by default and left off the wire while null, so readers must check for null before
		/// use. When set, it is written as a nested length-delimited message under field 4.
		/// </summary>
		private MagicWeaponPve_UserBoss _boss = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"boss", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(MagicWeaponPve_UserBoss))]
		public MagicWeaponPve_UserBoss boss
		{
			get { return _boss; }
			set { _boss = value; }
		}
		/// <summary>
		/// Stores fields this class does not declare. GetExtensionObject creates the storage on
		/// first request when createIfMissing is true, which lets protobuf-net carry unknown fields
		/// through a read and a later write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// A random section. It uses the same section id and pass numbering as the fixed kind, but
	/// field 2 holds random NPC entries and field 4 is an end time instead of a boss.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_RandSectionInfo")]
	public class MagicWeaponPve_RandSectionInfo : global::ProtoBuf.IExtensible
	{
		private int _section_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"section_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int section_id
		{
			get { return _section_id; }
			set { _section_id = value; }
		}
		private readonly global::System.Collections.Generic.List<MagicWeaponPve_RandNpcInfo> _rand_npcs = new global::System.Collections.Generic.List<MagicWeaponPve_RandNpcInfo>();
		[global::ProtoBuf.ProtoMember(2, Name = @"rand_npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicWeaponPve_RandNpcInfo> rand_npcs
		{
			get { return _rand_npcs; }
		}
		private int _pass;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		private int _end_time;
		/// <summary>
		/// A plain int32. TwosComplement encodes it as a varint, so 300 takes two bytes (0xAC 0x02)
		/// and any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The NPC entry of a fixed section: the shared base record under field 1 plus a score.
	/// base_info stays null unless the payload contains it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_NpcInfo")]
	public class MagicWeaponPve_NpcInfo : global::ProtoBuf.IExtensible
	{
		private MagicWeaponPve_BaseNpcInfo _base_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(MagicWeaponPve_BaseNpcInfo))]
		public MagicWeaponPve_BaseNpcInfo base_info
		{
			get { return _base_info; }
			set { _base_info = value; }
		}
		private int _score;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The NPC entry of a random section. Unlike the fixed entry, it carries only the base record
	/// and no score.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_RandNpcInfo")]
	public class MagicWeaponPve_RandNpcInfo : global::ProtoBuf.IExtensible
	{
		private MagicWeaponPve_BaseNpcInfo _base_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(MagicWeaponPve_BaseNpcInfo))]
		public MagicWeaponPve_BaseNpcInfo base_info
		{
			get { return _base_info; }
			set { _base_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The NPC record shared by both entry types. Changing its field numbers affects fixed and
	/// random sections alike.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_BaseNpcInfo")]
	public class MagicWeaponPve_BaseNpcInfo : global::ProtoBuf.IExtensible
	{
		private int _npc_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private int _pass;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pass
		{
			get { return _pass; }
			set { _pass = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The boss attached to a fixed section. It has nine optional fields numbered 1 to 9, and each
	/// is omitted from the wire when it holds its default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_UserBoss")]
	public class MagicWeaponPve_UserBoss : global::ProtoBuf.IExtensible
	{
		private int _template_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int template_id
		{
			get { return _template_id; }
			set { _template_id = value; }
		}
		private string _name = "";
		/// <summary>
		/// Both strings start as "", and the matching default keeps an empty string off the wire. A
		/// reader therefore gets "" rather than null when the sender left the field empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _signature = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"signature", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
		public string signature
		{
			get { return _signature; }
			set { _signature = value; }
		}
		private int _challenge_times;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int challenge_times
		{
			get { return _challenge_times; }
			set { _challenge_times = value; }
		}
		private int _magic_weapon_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"magic_weapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int magic_weapon_id
		{
			get { return _magic_weapon_id; }
			set { _magic_weapon_id = value; }
		}
		private long _user_id;
		/// <summary>
		/// A 64-bit value, written as a varint of up to ten bytes. It matches the long user_id in
		/// the request and in the buff record.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private int _buddha_mw_id;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"buddha_mw_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buddha_mw_id
		{
			get { return _buddha_mw_id; }
			set { _buddha_mw_id = value; }
		}
		private int _devil_mw_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"devil_mw_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int devil_mw_id
		{
			get { return _devil_mw_id; }
			set { _devil_mw_id = value; }
		}
		private int _vip;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The request body: only the user id in field 1. When that id is 0 it is omitted, and the
	/// whole message encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_GetMagicWeaponPveInfoRequest")]
	public class MagicWeaponPve_GetMagicWeaponPveInfoRequest : global::ProtoBuf.IExtensible
	{
		private long _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The reply to the request above. Field 1 is required and fields 2 and 3 repeat. The buff and
	/// the four counters are optional and are dropped from the wire at their defaults.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_GetMagicWeaponPveInfoResponse")]
	public class MagicWeaponPve_GetMagicWeaponPveInfoResponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		/// <summary>
		/// Required, so it is written even when 0. A ret of 0 goes out as the two bytes 0x08 0x00:
		/// the tag (1 &lt;&lt; 3) | 0, then the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private readonly global::System.Collections.Generic.List<MagicWeaponPve_SectionInfo> _sections = new global::System.Collections.Generic.List<MagicWeaponPve_SectionInfo>();
		[global::ProtoBuf.ProtoMember(2, Name = @"sections", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicWeaponPve_SectionInfo> sections
		{
			get { return _sections; }
		}
		  
		/// <summary>
		/// Filled the same way as sections. The two lists are independent, and either may be empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MagicWeaponPve_RandSectionInfo> _rand_sections = new global::System.Collections.Generic.List<MagicWeaponPve_RandSectionInfo>();
		[global::ProtoBuf.ProtoMember(3, Name = @"rand_sections", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicWeaponPve_RandSectionInfo> rand_sections
		{
			get { return _rand_sections; }
		}
		private MagicWeaponPve_BuffInfo _buff = null;
		/// <summary>
		/// Null unless the payload includes field 4, so callers must test it before reading its
		/// members.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buff", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(default(MagicWeaponPve_BuffInfo))]
		public MagicWeaponPve_BuffInfo buff
		{
			get { return _buff; }
			set { _buff = value; }
		}
		private int _challenge_times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int challenge_times
		{
			get { return _challenge_times; }
			set { _challenge_times = value; }
		}
		private int _buy_times;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buy_times
		{
			get { return _buy_times; }
			set { _buy_times = value; }
		}
		private int _double_begin;
		/// <summary>
		/// As with the other counters here, a value of 0 is not sent. The receiver sees 0 only
		/// because that is the field's initial value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"double_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int double_begin
		{
			get { return _double_begin; }
			set { _double_begin = value; }
		}
		private int _double_end;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"double_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int double_end
		{
			get { return _double_end; }
			set { _double_end = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// The buff record carried in the reply's field 4. Its user_id is a long, like the ones in the
	/// request and the boss, and open_user_name defaults to an empty string that is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeaponPve_BuffInfo")]
	public class MagicWeaponPve_BuffInfo : global::ProtoBuf.IExtensible
	{
		private int _buff_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		private int _buff_end_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"buff_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buff_end_time
		{
			get { return _buff_end_time; }
			set { _buff_end_time = value; }
		}
		private string _open_user_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"open_user_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
		public string open_user_name
		{
			get { return _open_user_name; }
			set { _open_user_name = value; }
		}
		private long _user_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
