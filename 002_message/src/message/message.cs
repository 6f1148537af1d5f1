/*
 * Defines protobuf-net message contracts for several client–server exchanges: an astrology reward
 * upgrade result, awakening level-up, equip, decompose and compose requests with their responses,
 * and an awakening shop's info, refresh and purchase calls. Each class only holds data. On read,
 * protobuf-net builds an instance through the parameterless constructor and fills it through
 * property setters and list getters. On write, it emits members by tag number. Several responses
 * nest shared types such as AwakenShop_CommodityInfo or Common_OneAwakeEquip, and every class
 * keeps an extension slot so that tags it does not declare survive a decode and re-encode.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace message {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Astrology_UpgradeAstrologyRewardResponse")]
	public partial class Astrology_UpgradeAstrologyRewardResponse : global::ProtoBuf.IExtensible {
		/// <summary>
		/// protobuf-net calls this public parameterless constructor to create the instance before
		/// it assigns decoded fields. Removing it, or giving the class only constructors with
		/// parameters, stops default deserialization from building the type.
		/// </summary>
		public Astrology_UpgradeAstrologyRewardResponse() {}
		
		/// <summary>
		/// _ret has no initializer, so it starts at 0. Because tag 1 is marked IsRequired = true,
		/// the value is written on every serialize, even when it is 0. The optional fields below
		/// are instead skipped whenever they equal their default.
		/// </summary>
		private int _ret;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. A non-negative code below 128 takes one
		/// byte, but any negative value grows to ten bytes. Changing the DataFormat or the tag
		/// changes the wire bytes and breaks agreement with a peer that still uses the old
		/// contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net fills it by adding decoded items
		/// to this same instance. Merging into an object that already holds entries appends to them
		/// rather than replacing them, and an empty list writes nothing for tag 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Astrology_RewardInfo> _rewards = new global::System.Collections.Generic.List<Astrology_RewardInfo>();
		/// <summary>
		/// DataFormat.Default writes each Astrology_RewardInfo as its own length-prefixed
		/// sub-message under tag 2, one per element and in list order. Decoding rebuilds the
		/// elements in that same order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Astrology_RewardInfo> rewards {
			get { return _rewards; }
		}
		
		/// <summary>
		/// With IsRequired = false and DefaultValue(0), protobuf-net omits reward_level when it is
		/// 0, and a message without tag 3 leaves it at 0. A receiver therefore cannot tell an
		/// explicit 0 from an absent field.
		/// </summary>
		private int _reward_level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int reward_level {
			get { return _reward_level; }
			set { _reward_level = value; }
		}
		/// <summary>
		/// targets follows the same rules as rewards: it is filled in place on read, and each
		/// element is a separate tag 4 sub-message, so an empty list adds no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Astrology_Target> _targets = new global::System.Collections.Generic.List<Astrology_Target>();
		[global::ProtoBuf.ProtoMember(4, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Astrology_Target> targets {
			get { return _targets; }
		}
		/// <summary>
		/// Holds any fields read from the wire whose tag numbers this class does not declare. It
		/// stays null until protobuf-net asks for it with createIfMissing set, so a message with no
		/// unknown tags allocates nothing here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Extensible.GetExtensionObject creates the store through the ref field only when
		/// createIfMissing is true. Unknown tags kept there are written back out when the same
		/// instance is serialized again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_LevelUpRequest")]
	public partial class Awake_LevelUpRequest : global::ProtoBuf.IExtensible {
		public Awake_LevelUpRequest() {}
		
		/// <summary>
		/// general_id and awake_stone_id are optional ints. A request built with either one left at
		/// 0 sends no bytes for that tag, and the receiver reads the same 0 as its default.
		/// </summary>
		private int _general_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int general_id {
			get { return _general_id; }
			set { _general_id = value; }
		}
		private int _awake_stone_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awake_stone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_stone_id {
			get { return _awake_stone_id; }
			set { _awake_stone_id = value; }
		}
		/// <summary>
		/// Repeated ints without IsPacked are written as one key-and-varint pair per element. For
		/// example, ids 5, 6, 7 under tag 3 take 2 + 2 + 2 = 6 bytes, against 5 bytes in packed
		/// form. Order is kept, and nothing here rejects duplicates or an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _cost_general_ids = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"cost_general_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cost_general_ids {
			get { return _cost_general_ids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_LevelUpResponse")]
	public partial class Awake_LevelUpResponse : global::ProtoBuf.IExtensible {
		public Awake_LevelUpResponse() {}
		
		/// <summary>
		/// As in the astrology response, ret is the only required member, so a serialized
		/// Awake_LevelUpResponse always carries tag 1 even when every other field is 0 and is
		/// omitted.
		/// </summary>
		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		
		private int _general_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int general_id {
			get { return _general_id; }
			set { _general_id = value; }
		}
		private readonly global::System.Collections.Generic.List<int> _cost_general_ids = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// cost_general_ids uses tag 8 although it is declared before left_silver (tag 3).
		/// protobuf-net orders output by tag number, and only the tag, not the declaration
		/// position, has to match the peer's schema.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"cost_general_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cost_general_ids {
			get { return _cost_general_ids; }
		}
		
		/// <summary>
		/// left_silver is optional with a default of 0, so a value of 0 is left off the wire and
		/// reads back as 0. The int range caps it at 2147483647.
		/// </summary>
		private int _left_silver = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_silver {
			get { return _left_silver; }
			set { _left_silver = value; }
		}
		private int _awake_level = default(int);
		/// <summary>
		/// awake_level (tag 4) and awake_adv_level (tag 5) are independent optional ints. Nothing
		/// here relates one to the other, so any combination, including both 0, round-trips
		/// unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awake_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_level {
			get { return _awake_level; }
			set { _awake_level = value; }
		}
		private int _awake_adv_level = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awake_adv_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_adv_level {
			get { return _awake_adv_level; }
			set { _awake_adv_level = value; }
		}
		/// <summary>
		/// awake_stone_id and awake_stone_left reuse tags 6 and 7 in this response, while the
		/// request carries awake_stone_id under tag 2. Tags are scoped per message, so the two do
		/// not clash.
		/// </summary>
		private int _awake_stone_id = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"awake_stone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_stone_id {
			get { return _awake_stone_id; }
			set { _awake_stone_id = value; }
		}
		private int _awake_stone_left = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awake_stone_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_stone_left {
			get { return _awake_stone_left; }
			set { _awake_stone_left = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_EquipRequest")]
	public partial class Awake_EquipRequest : global::ProtoBuf.IExtensible {
		public Awake_EquipRequest() {}
		
		private int _general_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int general_id {
			get { return _general_id; }
			set { _general_id = value; }
		}
		/// <summary>
		/// awake_pos is an optional int whose default is 0. A request for position 0 therefore
		/// produces no tag 2 bytes and decodes exactly like a request that never set a position.
		/// </summary>
		private int _awake_pos = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awake_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_pos {
			get { return _awake_pos; }
			set { _awake_pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_EquipResponse")]
	public partial class Awake_EquipResponse : global::ProtoBuf.IExtensible {
		public Awake_EquipResponse() {}
		
		private int _ret;
		/// <summary>
		/// ret stays required here, matching the other Awake_ responses, so its value is sent on
		/// every reply, including 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		
		private int _general_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"general_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int general_id {
			get { return _general_id; }
			set { _general_id = value; }
		}
		private int _awake_pos = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awake_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_pos {
			get { return _awake_pos; }
			set { _awake_pos = value; }
		}
		/// <summary>
		/// awake_equip_id and awake_equip_left are optional tags 4 and 5. When either is 0 it is
		/// omitted, and the reader sees the same 0 it would get from a reply that never set it.
		/// </summary>
		private int _awake_equip_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"awake_equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_equip_id {
			get { return _awake_equip_id; }
			set { _awake_equip_id = value; }
		}
		private int _awake_equip_left = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awake_equip_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int awake_equip_left {
			get { return _awake_equip_left; }
			set { _awake_equip_left = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_DecomposeEquipRequest")]
	public partial class Awake_DecomposeEquipRequest : global::ProtoBuf.IExtensible {
		public Awake_DecomposeEquipRequest() {}
		
		/// <summary>
		/// equip_id and equip_num are plain optional ints with no range check in the contract. A
		/// negative equip_num is accepted and sent as a ten-byte varint, and 0 is sent as nothing.
		/// </summary>
		private int _equip_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int equip_id {
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		private int _equip_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int equip_num {
			get { return _equip_num; }
			set { _equip_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_DecomposeEquipResponse")]
	public partial class Awake_DecomposeEquipResponse : global::ProtoBuf.IExtensible {
		public Awake_DecomposeEquipResponse() {}
		
		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		
		/// <summary>
		/// _equip starts at the type's default. While it holds null, the optional tag 2 is left out
		/// entirely. Once it is set, the object is written as a nested length-prefixed message, and
		/// its own defaulted fields are omitted inside it.
		/// </summary>
		private Common_OneAwakeEquip _equip = default(Common_OneAwakeEquip);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Common_OneAwakeEquip))]
		public Common_OneAwakeEquip equip {
			get { return _equip; }
			set { _equip = value; }
		}
		
		/// <summary>
		/// god_soul follows the optional-int rule: tag 3 appears only when the value is not 0.
		/// </summary>
		private int _god_soul = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"god_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int god_soul {
			get { return _god_soul; }
			set { _god_soul = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_ComposeEquipRequest")]
	public partial class Awake_ComposeEquipRequest : global::ProtoBuf.IExtensible {
		public Awake_ComposeEquipRequest() {}
		
		private int _compose_equip_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"compose_equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int compose_equip_id {
			get { return _compose_equip_id; }
			set { _compose_equip_id = value; }
		}
		/// <summary>
		/// cost_equip_ids is a readonly, non-packed repeated int under tag 2. Callers add ids
		/// through the getter because the list itself cannot be replaced, and each id becomes its
		/// own tag-and-varint pair on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _cost_equip_ids = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"cost_equip_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> cost_equip_ids {
			get { return _cost_equip_ids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Awake_ComposeEquipResponse")]
	public partial class Awake_ComposeEquipResponse : global::ProtoBuf.IExtensible {
		public Awake_ComposeEquipResponse() {}
		
		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		
		/// <summary>
		/// compose_equip is a single nested message under tag 2 that is omitted while null. The
		/// cost_equips list below carries any number of the same type under tag 3.
		/// </summary>
		private Common_OneAwakeEquip _compose_equip = default(Common_OneAwakeEquip);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"compose_equip", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Common_OneAwakeEquip))]
		public Common_OneAwakeEquip compose_equip {
			get { return _compose_equip; }
			set { _compose_equip = value; }
		}
		/// <summary>
		/// Each Common_OneAwakeEquip in cost_equips is serialized as a separate tag 3 sub-message.
		/// An element whose fields are all at their defaults still takes two bytes (a key and a
		/// zero length), so it is not lost from the list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Common_OneAwakeEquip> _cost_equips = new global::System.Collections.Generic.List<Common_OneAwakeEquip>();
		[global::ProtoBuf.ProtoMember(3, Name=@"cost_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Common_OneAwakeEquip> cost_equips {
			get { return _cost_equips; }
		}
		
		/// <summary>
		/// left_silver is tag 4 here but tag 3 in Awake_LevelUpResponse. Each contract is decoded
		/// independently, so the same name on different tags is consistent within its own message.
		/// </summary>
		private int _left_silver = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_silver {
			get { return _left_silver; }
			set { _left_silver = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_CommodityInfo")]
	public partial class AwakenShop_CommodityInfo : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Describes one shop entry as six optional ints under tags 1 to 6. An entry with every
		/// field at 0 encodes to an empty body, yet inside a list it still counts as one element.
		/// </summary>
		public AwakenShop_CommodityInfo() {}
		
		private int _commodity_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int commodity_id {
			get { return _commodity_id; }
			set { _commodity_id = value; }
		}
		/// <summary>
		/// resource_type, resource_id and resource_count are stored as separate ints, and nothing
		/// in this class ties them together or bounds them. Consistency among the three is left to
		/// whatever code fills or reads the entry.
		/// </summary>
		private int _resource_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int resource_type {
			get { return _resource_type; }
			set { _resource_type = value; }
		}
		private int _resource_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int resource_id {
			get { return _resource_id; }
			set { _resource_id = value; }
		}
		private int _resource_count = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resource_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int resource_count {
			get { return _resource_count; }
			set { _resource_count = value; }
		}
		/// <summary>
		/// currency_type and price are independent optional ints. A price of 0 is omitted from the
		/// wire and reads back as 0, the same as an unset price.
		/// </summary>
		private int _currency_type = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currency_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int currency_type {
			get { return _currency_type; }
			set { _currency_type = value; }
		}
		private int _price = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int price {
			get { return _price; }
			set { _price = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_GetInfoRequest")]
	public partial class AwakenShop_GetInfoRequest : global::ProtoBuf.IExtensible {
		public AwakenShop_GetInfoRequest() {}
		
		/// <summary>
		/// user_id is a long under TwosComplement, so it is still a varint. Large positive ids take
		/// up to nine bytes and negative ones ten, while 0 is dropped because it matches
		/// DefaultValue.
		/// </summary>
		private long _user_id = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long user_id {
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// has_info is an int rather than a bool, so any value can be carried. Only 0 is dropped
		/// from the wire by the default rule.
		/// </summary>
		private int _has_info = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int has_info {
			get { return _has_info; }
			set { _has_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_GetInfoResponse")]
	public partial class AwakenShop_GetInfoResponse : global::ProtoBuf.IExtensible {
		public AwakenShop_GetInfoResponse() {}
		
		/// <summary>
		/// refresh_count and the later last_update_time are optional 32-bit ints. Each is omitted
		/// when 0 and otherwise written as a varint under tags 1 and 2.
		/// </summary>
		private int _refresh_count = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_count {
			get { return _refresh_count; }
			set { _refresh_count = value; }
		}
		private int _last_update_time = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int last_update_time {
			get { return _last_update_time; }
			set { _last_update_time = value; }
		}
		/// <summary>
		/// comms is tag 4 but is declared before today_buy_count at tag 3. Output is still ordered
		/// by tag, and the list is filled in place through its getter on read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AwakenShop_CommodityInfo> _comms = new global::System.Collections.Generic.List<AwakenShop_CommodityInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AwakenShop_CommodityInfo> comms {
			get { return _comms; }
		}
		
		private int _today_buy_count = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"today_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int today_buy_count {
			get { return _today_buy_count; }
			set { _today_buy_count = value; }
		}
		/// <summary>
		/// pur_comm_recs holds Common_CommodityInfo elements written as tag 5 sub-messages. The
		/// global::message qualification names the same namespace as the unqualified types, so it
		/// does not change which type is used.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::message.Common_CommodityInfo> _pur_comm_recs = new global::System.Collections.Generic.List<global::message.Common_CommodityInfo>();
		[global::ProtoBuf.ProtoMember(5, Name=@"pur_comm_recs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::message.Common_CommodityInfo> pur_comm_recs {
			get { return _pur_comm_recs; }
		}
		
		/// <summary>
		/// In this response ret is optional at tag 6 rather than required at tag 1. A ret of 0 is
		/// therefore not written at all, and decoding a message without tag 6 leaves ret at 0.
		/// </summary>
		private int _ret = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_RefreshRequest")]
	public partial class AwakenShop_RefreshRequest : global::ProtoBuf.IExtensible {
		public AwakenShop_RefreshRequest() {}
		
		/// <summary>
		/// refresh_type and item_id are optional ints under tags 1 and 2. If both are 0 the
		/// serialized request body is empty, and it decodes back to an instance with both fields at
		/// 0.
		/// </summary>
		private int _refresh_type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refresh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_type {
			get { return _refresh_type; }
			set { _refresh_type = value; }
		}
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id {
			get { return _item_id; }
			set { _item_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_RefreshResponse")]
	public partial class AwakenShop_RefreshResponse : global::ProtoBuf.IExtensible {
		public AwakenShop_RefreshResponse() {}
		
		/// <summary>
		/// ret is optional at tag 1 in this response, so, unlike the Awake_ replies, a value of 0
		/// produces no bytes. A reader that gets an empty body sees ret as 0.
		/// </summary>
		private int _ret = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		private int _refresh_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refresh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_type {
			get { return _refresh_type; }
			set { _refresh_type = value; }
		}
		private int _refresh_count = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_count {
			get { return _refresh_count; }
			set { _refresh_count = value; }
		}
		/// <summary>
		/// refresh_count, last_update_time and today_buy_count repeat the fields of
		/// AwakenShop_GetInfoResponse, but under tags 3, 4 and 5 instead of 1, 2 and 3. Code that
		/// copies between the two types must go by property name, not by tag.
		/// </summary>
		private int _last_update_time = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int last_update_time {
			get { return _last_update_time; }
			set { _last_update_time = value; }
		}
		private int _today_buy_count = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"today_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int today_buy_count {
			get { return _today_buy_count; }
			set { _today_buy_count = value; }
		}
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id {
			get { return _item_id; }
			set { _item_id = value; }
		}
		/// <summary>
		/// refresh_item_count and left_gold are optional tags 7 and 8. A 0 in either is
		/// indistinguishable on the wire from the field being absent.
		/// </summary>
		private int _refresh_item_count = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"refresh_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_item_count {
			get { return _refresh_item_count; }
			set { _refresh_item_count = value; }
		}
		private int _left_gold = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_gold {
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		/// <summary>
		/// comms here is tag 9, while AwakenShop_GetInfoResponse uses tag 4 for the same element
		/// type. Each element is still a full AwakenShop_CommodityInfo sub-message, and the
		/// readonly list is appended to on read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AwakenShop_CommodityInfo> _comms = new global::System.Collections.Generic.List<AwakenShop_CommodityInfo>();
		[global::ProtoBuf.ProtoMember(9, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AwakenShop_CommodityInfo> comms {
			get { return _comms; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_BuyCommodityRequest")]
	public partial class AwakenShop_BuyCommodityRequest : global::ProtoBuf.IExtensible {
		public AwakenShop_BuyCommodityRequest() {}
		
		/// <summary>
		/// commodity_id is the request's only field. A request for commodity 0 serializes to an
		/// empty body, apart from anything held in the extension slot.
		/// </summary>
		private int _commodity_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int commodity_id {
			get { return _commodity_id; }
			set { _commodity_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakenShop_BuyCommodityResponse")]
	public partial class AwakenShop_BuyCommodityResponse : global::ProtoBuf.IExtensible {
		public AwakenShop_BuyCommodityResponse() {}
		
		/// <summary>
		/// ret is optional at tag 1, so a reply with ret 0 and no other data can serialize to zero
		/// bytes.
		/// </summary>
		private int _ret = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}
		
		private int _commodity_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"commodity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int commodity_id {
			get { return _commodity_id; }
			set { _commodity_id = value; }
		}
		/// <summary>
		/// rewards uses Common_RewardInfo under tag 6, while the astrology response at the top
		/// carries Astrology_RewardInfo. Each element is written as its own sub-message in list
		/// order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::message.Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<global::message.Common_RewardInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::message.Common_RewardInfo> rewards {
			get { return _rewards; }
		}
		
		/// <summary>
		/// left_god_soul (tag 3), left_gold (tag 4) and left_silver (tag 5) are separate optional
		/// ints. Each is sent only when nonzero, so a reader treats an absent value as 0.
		/// </summary>
		private int _left_god_soul = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_god_soul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_god_soul {
			get { return _left_god_soul; }
			set { _left_god_soul = value; }
		}
		/// <summary>
		/// comms is tag 7 in this message. Like the other shop responses, the readonly list is
		/// filled through its getter, and an empty list adds nothing to the output.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AwakenShop_CommodityInfo> _comms = new global::System.Collections.Generic.List<AwakenShop_CommodityInfo>();
		[global::ProtoBuf.ProtoMember(7, Name=@"comms", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AwakenShop_CommodityInfo> comms {
			get { return _comms; }
		}
		
		/// <summary>
		/// left_gold is tag 4 here but tag 8 in AwakenShop_RefreshResponse. The tag has to match
		/// only within this contract and its peer's copy of it.
		/// </summary>
		private int _left_gold = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_gold {
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		private int _left_silver = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int left_silver {
			get { return _left_silver; }
			set { _left_silver = value; }
		}
		/// <summary>
		/// As in every class here, this slot keeps fields from tags this contract does not declare.
		/// A purchase reply carrying extra tags therefore still writes them out again if the
		/// instance is re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
