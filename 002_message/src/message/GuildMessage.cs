/*
 * Declares protobuf-net message contracts for guild operations: request and response classes plus
 * Guild_JoinApply, which is carried as list entries inside Guild_GetJoinApplyResponse. Each class
 * is a property bag. protobuf-net reads the ProtoMember field numbers and writes each property as
 * a varint or as length-prefixed data, so the numbers, not the property names, fix the wire
 * format. Every class whose name ends in Response carries ret as required field 1, and most repeat
 * a field of the matching request after it. Each class also keeps an extension object, so fields
 * this contract does not declare survive a deserialize-then-serialize round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	/// <summary>
	/// Reply holding a repeated member list plus four scalar fields. Apart from ret and members, a
	/// field that holds 0 is left off the wire and reads back as 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_GetMembersResponse")]
	public class Guild_GetMembersResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Readonly with only a getter, so the list is never replaced. protobuf-net fills it by
		/// calling Add on the existing instance, which means deserializing into an already
		/// populated object appends to the members it holds. An empty list writes no bytes at all
		/// for field 2.
		/// </summary>
		private readonly List<Guild_MemberInfo> _members = new List<Guild_MemberInfo>();

		private int _pos;
		private int _arena_rank;
		private int _contribution;
		private int _last_con_time;
		/// <summary>
		/// Per-instance storage for unknown fields. It has no ProtoMember attribute, so
		/// protobuf-net never treats it as a declared field; it is reached only through
		/// GetExtensionObject.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// IsRequired makes protobuf-net write ret even when it is 0. With TwosComplement it is a
		/// plain varint: ret = 1 costs two bytes (tag 0x08 plus value), while a negative ret such
		/// as -1 is sign-extended and takes ten value bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Repeated message field. Each Guild_MemberInfo is written as its own length-prefixed
		/// record tagged 2, so three members produce three field-2 records in list order.
		/// </summary>
		[ProtoMember(2, Name = @"members", DataFormat = DataFormat.Default)]
		public List<Guild_MemberInfo> members
		{
			get { return _members; }
		}

		/// <summary>
		/// DefaultValue 0 tells protobuf-net to skip pos when it equals 0. A receiver therefore
		/// cannot tell an explicit 0 from an absent field; both read back as 0. The same holds for
		/// arena_rank, contribution and last_con_time below.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(4, IsRequired = false, Name = @"arena_rank", DataFormat = DataFormat.TwosComplement)]
		public int arena_rank
		{
			get { return _arena_rank; }
			set { _arena_rank = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(5, IsRequired = false, Name = @"contribution", DataFormat = DataFormat.TwosComplement)]
		public int contribution
		{
			get { return _contribution; }
			set { _contribution = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(6, IsRequired = false, Name = @"last_con_time", DataFormat = DataFormat.TwosComplement)]
		public int last_con_time
		{
			get { return _last_con_time; }
			set { _last_con_time = value; }
		}
		#region IExtensible 成员

		/// <summary>
		/// Explicit interface implementation called by protobuf-net. With createIfMissing true, the
		/// helper allocates storage in extensionObject on first use and keeps unread wire data
		/// there. With false, it returns whatever is stored, which stays null until something has
		/// been kept. Every class in this file repeats this pattern with its own field.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Single optional field. Leaving member_id at 0 serializes the whole request to zero bytes.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_GetMemberFormationRequest")]
	public class Guild_GetMemberFormationRequest : IExtensible
	{
		/// <summary>
		/// A long with TwosComplement is a 64-bit varint, so large ids cost up to ten bytes. An id
		/// of 0 is never written and cannot be told apart from "not set".
		/// </summary>
		private long _member_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"member_id", DataFormat = DataFormat.TwosComplement)]
		public long member_id
		{
			get { return _member_id; }
			set { _member_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// ret is always present; info is optional.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_GetMemberFormationResponse")]
	public class Guild_GetMemberFormationResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Stays null unless assigned; nothing here creates it.
		/// </summary>
		private Common_PvpUserInfo _info;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// DefaultValue(null) means a null info writes nothing for field 2. When field 2 is absent,
		/// the reader leaves info null, so code using the response must null-check it. When it is
		/// present, the nested Common_PvpUserInfo is written as a length-prefixed sub-message.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
		public Common_PvpUserInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}



	/// <summary>
	/// Only target_id is sent. As with other zero-default fields, 0 is omitted, so a request with
	/// no target set is an empty message.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_SetViceChiefRequest")]
	public class Guild_SetViceChiefRequest : IExtensible
	{
		private long _target_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Field 2 repeats the request's target_id, so the response alone carries which id it refers
	/// to. It is optional, and a 0 there is indistinguishable from absent.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_SetViceChiefResponse")]
	public class Guild_SetViceChiefResponse : IExtensible
	{
		private int _ret;
		private long _target_id;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Field number 2 here and field number 1 in the request are independent. Numbers are
		/// scoped per message, so the two contracts can number the same property differently.
		/// </summary>
		[DefaultValue((long)0)]
		[ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Same single-field shape as Guild_SetViceChiefRequest. It is a separate contract name, so the
	/// two messages are told apart only by which type the caller deserializes into.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_UnsetViceChiefRequest")]
	public class Guild_UnsetViceChiefRequest : IExtensible
	{
		private long _target_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Mirrors Guild_SetViceChiefResponse: required ret in field 1, optional target_id in field 2.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_UnsetViceChiefResponse")]
	public class Guild_UnsetViceChiefResponse : IExtensible
	{
		private int _ret;
		private long _target_id;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[DefaultValue((long)0)]
		[ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// target_id is the only payload; 0 is omitted from the wire.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_KickOutRequest")]
	public class Guild_KickOutRequest : IExtensible
	{
		private long _target_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Same layout as the other target_id responses: ret always written, target_id written only
	/// when non-zero.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_KickOutResponse")]
	public class Guild_KickOutResponse : IExtensible
	{
		private int _ret;
		private long _target_id;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[DefaultValue((long)0)]
		[ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Carries user_id rather than target_id in field 1. On the wire only the number 1 and the
	/// varint value appear, so the differing property name does not change the encoding.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_QuitRequest")]
	public class Guild_QuitRequest : IExtensible
	{
		private long _user_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Minimal reply that carries only the required ret. A successful serialize always yields at
	/// least the two bytes for field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_QuitResponse")]
	public class Guild_QuitResponse : IExtensible
	{
		private int _ret;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Single optional target_id. A value of 12345 encodes as tag 0x08 plus a two-byte varint,
	/// three bytes in total.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeChiefRequest")]
	public class Guild_ChangeChiefRequest : IExtensible
	{
		private long _target_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Required ret plus optional target_id in field 2, matching the other chief and vice-chief
	/// replies.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeChiefResponse")]
	public class Guild_ChangeChiefResponse : IExtensible
	{
		private int _ret;
		private long _target_id;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[DefaultValue((long)0)]
		[ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Same one-field request shape as Guild_ChangeChiefRequest, under its own contract name.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ReplaceChiefRequest")]
	public class Guild_ReplaceChiefRequest : IExtensible
	{
		private long _target_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// ret is required; target_id is skipped when 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ReplaceChiefResponse")]
	public class Guild_ReplaceChiefResponse : IExtensible
	{
		private int _ret;
		private long _target_id;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[DefaultValue((long)0)]
		[ProtoMember(2, IsRequired = false, Name = @"target_id", DataFormat = DataFormat.TwosComplement)]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Request carrying one text field.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeNoticeRequest")]
	public class Guild_ChangeNoticeRequest : IExtensible
	{
		/// <summary>
		/// Initialized to string.Empty so a fresh instance matches DefaultValue("") and
		/// protobuf-net leaves field 1 off the wire instead of writing an empty string.
		/// </summary>
		private string _new_notice = string.Empty;
		private IExtension extensionObject;

		/// <summary>
		/// DataFormat.Default for a string means UTF-8 bytes with a length prefix. A five-character
		/// ASCII notice costs one tag byte, one length byte and five data bytes, seven bytes in
		/// total.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name = @"new_notice", DataFormat = DataFormat.Default)]
		public string new_notice
		{
			get { return _new_notice; }
			set { _new_notice = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Field 2 repeats the request's new_notice after the required ret.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeNoticeResponse")]
	public class Guild_ChangeNoticeResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Starts as string.Empty for the same default-matching reason as in the request.
		/// </summary>
		private string _new_notice = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"new_notice", DataFormat = DataFormat.Default)]
		public string new_notice
		{
			get { return _new_notice; }
			set { _new_notice = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// One optional int. A construct_type of 0 is omitted, so it cannot be sent as a distinct
	/// choice from "not set".
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ConstructRequest")]
	public class Guild_ConstructRequest : IExtensible
	{
		private int _construct_type;
		private IExtension extensionObject;

		[DefaultValue((int)0)]
		[ProtoMember(1, IsRequired = false, Name = @"construct_type", DataFormat = DataFormat.TwosComplement)]
		public int construct_type
		{
			get { return _construct_type; }
			set { _construct_type = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Reply with five optional ints after ret. Any that equal 0 are skipped, so a reader sees 0
	/// both for "zero" and for "not sent".
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ConstructResponse")]
	public class Guild_ConstructResponse : IExtensible
	{
		private int _ret;
		private int _left_silver;
		private int _left_gold;
		private int _guild_construct;
		private int _self_construct;
		private int _construct_type;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Fields 2 through 5 are consecutive varints. Fields 1 to 15 take a single tag byte, so
		/// each non-zero value here costs one tag byte plus its varint length.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(2, IsRequired = false, Name = @"left_silver", DataFormat = DataFormat.TwosComplement)]
		public int left_silver
		{
			get { return _left_silver; }
			set { _left_silver = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name = @"left_gold", DataFormat = DataFormat.TwosComplement)]
		public int left_gold
		{
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(4, IsRequired = false, Name = @"guild_construct", DataFormat = DataFormat.TwosComplement)]
		public int guild_construct
		{
			get { return _guild_construct; }
			set { _guild_construct = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(5, IsRequired = false, Name = @"self_construct", DataFormat = DataFormat.TwosComplement)]
		public int self_construct
		{
			get { return _self_construct; }
			set { _self_construct = value; }
		}
		/// <summary>
		/// construct_type comes back as field 6 although the request sends it as field 1; each
		/// message numbers its own fields.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(6, IsRequired = false, Name = @"construct_type", DataFormat = DataFormat.TwosComplement)]
		public int construct_type
		{
			get { return _construct_type; }
			set { _construct_type = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Single optional building_type, omitted when 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_UpgradeBuildingRequest")]
	public class Guild_UpgradeBuildingRequest : IExtensible
	{
		private int _building_type;
		private IExtension extensionObject;

		[DefaultValue((int)0)]
		[ProtoMember(1, IsRequired = false, Name = @"building_type", DataFormat = DataFormat.TwosComplement)]
		public int building_type
		{
			get { return _building_type; }
			set { _building_type = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Reply carrying the building type, its level and a construct total after the required ret.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_UpgradeBuildingResponse")]
	public class Guild_UpgradeBuildingResponse : IExtensible
	{
		private int _ret;
		private int _building_type;
		private int _new_level;
		private int _guild_construct;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Field 2 repeats the request's building_type; 0 is not written.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(2, IsRequired = false, Name = @"building_type", DataFormat = DataFormat.TwosComplement)]
		public int building_type
		{
			get { return _building_type; }
			set { _building_type = value; }
		}
		/// <summary>
		/// new_level is optional with default 0, so a level of 0 and an absent field read the same.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name = @"new_level", DataFormat = DataFormat.TwosComplement)]
		public int new_level
		{
			get { return _new_level; }
			set { _new_level = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(4, IsRequired = false, Name = @"guild_construct", DataFormat = DataFormat.TwosComplement)]
		public int guild_construct
		{
			get { return _guild_construct; }
			set { _guild_construct = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Record used as the element type of Guild_GetJoinApplyResponse.applys. All eight fields are
	/// optional, and zero or empty ones are omitted. An entry with only id = 1000 set is three
	/// bytes: one tag byte plus a two-byte varint. Inside applys it gains one tag byte and one
	/// length byte, five bytes in total.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_JoinApply")]
	public class Guild_JoinApply : IExtensible
	{
		private long _id;
		/// <summary>
		/// string.Empty matches DefaultValue(""), so an unnamed entry writes no field 2.
		/// </summary>
		private string _name = string.Empty;
		private int _level;
		private int _mid;
		private int _power;
		private int _arena_rank;
		private int _apply_time;
		private int _vip_level;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(4, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
		public int mid
		{
			get { return _mid; }
			set { _mid = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(5, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(6, IsRequired = false, Name = @"arena_rank", DataFormat = DataFormat.TwosComplement)]
		public int arena_rank
		{
			get { return _arena_rank; }
			set { _arena_rank = value; }
		}
		/// <summary>
		/// Stored as int, a 32-bit varint. Values are read and written unchanged, with no
		/// conversion in this class.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(7, IsRequired = false, Name = @"apply_time", DataFormat = DataFormat.TwosComplement)]
		public int apply_time
		{
			get { return _apply_time; }
			set { _apply_time = value; }
		}
		[DefaultValue((int)0)]
		[ProtoMember(8, IsRequired = false, Name = @"vip_level", DataFormat = DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Request holding one optional user_id; 0 is omitted.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_GetJoinApplyRequest")]
	public class Guild_GetJoinApplyRequest : IExtensible
	{
		private long _user_id;
		private IExtension extensionObject;

		[DefaultValue((long)0)]
		[ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// Reply with a repeated applys list and a recruitment value after the required ret.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_GetJoinApplyResponse")]
	public class Guild_GetJoinApplyResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Readonly and getter-only like members above. protobuf-net appends each decoded
		/// Guild_JoinApply to this same list, so reusing an instance for a second deserialize
		/// accumulates entries from both messages.
		/// </summary>
		private readonly List<Guild_JoinApply> _applys = new List<Guild_JoinApply>();

		private int _recruitment;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Each entry is a separate length-prefixed field-2 record. An empty list contributes
		/// nothing to the output.
		/// </summary>
		[ProtoMember(2, Name = @"applys", DataFormat = DataFormat.Default)]
		public List<Guild_JoinApply> applys
		{
			get { return _applys; }
		}

		/// <summary>
		/// Optional int in field 3, left out when 0.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(3, IsRequired = false, Name = @"recruitment", DataFormat = DataFormat.TwosComplement)]
		public int recruitment
		{
			get { return _recruitment; }
			set { _recruitment = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Request carrying a single optional recruitment int. A value of 0 produces an empty message.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeRecruitmentRequest")]
	public class Guild_ChangeRecruitmentRequest : IExtensible
	{
		private int _recruitment;
		private IExtension extensionObject;

		[DefaultValue((int)0)]
		[ProtoMember(1, IsRequired = false, Name = @"recruitment", DataFormat = DataFormat.TwosComplement)]
		public int recruitment
		{
			get { return _recruitment; }
			set { _recruitment = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}

	/// <summary>
	/// ret is required; recruitment repeats the request field in field 2.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Guild_ChangeRecruitmentResponse")]
	public class Guild_ChangeRecruitmentResponse : IExtensible
	{
		private int _ret;
		private int _recruitment;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Skipped on the wire when 0, so a reader cannot tell a zero recruitment from a reply that
		/// leaves it out.
		/// </summary>
		[DefaultValue((int)0)]
		[ProtoMember(2, IsRequired = false, Name = @"recruitment", DataFormat = DataFormat.TwosComplement)]
		public int recruitment
		{
			get { return _recruitment; }
			set { _recruitment = value; }
		}
		#region IExtensible 成员

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		#endregion
	}
}
