/*
 * Declares protobuf-net contract classes whose ProtoMember numbers fix each property's wire tag.
 * Requests carry one optional id. Responses begin with a required int ret under tag 1 and then
 * hold optional ints, a nested Charge_QuarterInfo, or a readonly list of Charge_GoldBuyInfo or
 * Common_RewardInfo entries. Charge_GoldBuyInfo and Charge_QuarterInfo appear here only as parts
 * of the responses. Every class keeps an extension store, so tags it does not declare are kept
 * across a read and a later write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
	/// <summary>
	/// Pair of optional ints. An entry with id 0 and count 0 has an empty body but still counts as
	/// an element of the list holding it, because each list element is written as its own
	/// length-prefixed message, even when empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_GoldBuyInfo")]
	public class Charge_GoldBuyInfo : global::ProtoBuf.IExtensible
	{
		private int _id = default(int);
		/// <summary>
		/// Starts at 0 and is written only when it is non-zero.
		/// </summary>
		private int _has_buy_count = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_GoldBuyInfo() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int has_buy_count
		{
			get { return _has_buy_count; }
			set { _has_buy_count = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_QuarterInfo")]
	public class Charge_QuarterInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Has no initializer, yet the property is optional with DefaultValue(0), so unlike a
		/// required ret this field writes nothing at 0. It is an int rather than a bool, so any
		/// non-zero value is kept exactly as sent.
		/// </summary>
		private int _has_receive_today_quarter_reward;
		private int _quarter_end_time = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_QuarterInfo() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"has_receive_today_quarter_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int has_receive_today_quarter_reward
		{
			get { return _has_receive_today_quarter_reward; }
			set { _has_receive_today_quarter_reward = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quarter_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quarter_end_time
		{
			get { return _quarter_end_time; }
			set { _quarter_end_time = value; }
		}
	}
  
	/// <summary>
	/// Request with one optional long under tag 1; a user_id of 0 gives an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_getChargeInfoRequest")]
	public class Charge_getChargeInfoRequest : global::ProtoBuf.IExtensible
	{
		
		private long _user_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_getChargeInfoRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_getChargeInfoResponse")]
	public class Charge_getChargeInfoResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		/// <summary>
		/// Readonly and never null. protobuf-net adds decoded entries into this instance, so
		/// callers read golds_info after deserialization instead of replacing it. The tag 2 key is
		/// (2 &lt;&lt; 3) | 2 = 18, so an entry whose fields are both 0 goes out as 0x12 0x00.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Charge_GoldBuyInfo> _golds_info = new global::System.Collections.Generic.List<Charge_GoldBuyInfo>();
		/// <summary>
		/// Optional nested message. Null writes nothing for tag 3 and stays null after reading a
		/// message without that tag.
		/// </summary>
		private Charge_QuarterInfo _quarter_info = null;
		/// <summary>
		/// The five ints for tags 4 to 8 start at 0 and, matching their DefaultValue(0), are left
		/// off the wire at 0. Receivers therefore see a missing value and a zero the same way.
		/// </summary>
		private int _left_gold = default(int);
		private int _month_end_time = default(int);
		private int _has_first_charge = default(int);
		private int _vip_level = default(int);
		private int _vip_exp = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_getChargeInfoResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		/// <summary>
		/// Required tag 1, written even when it is 0. Under TwosComplement a negative result such
		/// as -1 takes ten bytes after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"golds_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Charge_GoldBuyInfo> golds_info
		{
			get { return _golds_info; }
		}
  
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quarter_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Charge_QuarterInfo quarter_info
		{
			get { return _quarter_info; }
			set { _quarter_info = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_gold
		{
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"month_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int month_end_time
		{
			get { return _month_end_time; }
			set { _month_end_time = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"has_first_charge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int has_first_charge
		{
			get { return _has_first_charge; }
			set { _has_first_charge = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
	}
  
	/// <summary>
	/// Same shape as Charge_getChargeInfoRequest: one optional long under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_getMonthInfoRequest")]
	public class Charge_getMonthInfoRequest : global::ProtoBuf.IExtensible
	{
		
		private long _user_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_getMonthInfoRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_getMonthInfoResponse")]
	public class Charge_getMonthInfoResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		/// <summary>
		/// Same Charge_QuarterInfo type as in Charge_getChargeInfoResponse, but under tag 2 here
		/// instead of tag 3. The two responses therefore do not share a wire layout for this
		/// member.
		/// </summary>
		private Charge_QuarterInfo _quarter_info = null;
		/// <summary>
		/// Optional int under tag 3, skipped when it is 0.
		/// </summary>
		private int _month_process = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_getMonthInfoResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quarter_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Charge_QuarterInfo quarter_info
		{
			get { return _quarter_info; }
			set { _quarter_info = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"month_process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int month_process
		{
			get { return _month_process; }
			set { _month_process = value; }
		}
	}
  
	/// <summary>
	/// Request with one optional long under tag 1. Its wire layout is identical to the other
	/// user_id requests in this file, so only the class the receiver picks tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_takeMonthCardRewardRequest")]
	public class Charge_takeMonthCardRewardRequest : global::ProtoBuf.IExtensible
	{
		private long _user_id = default(long);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_takeMonthCardRewardRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_takeMonthCardRewardResponse")]
	public class Charge_takeMonthCardRewardResponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		/// <summary>
		/// Readonly list that starts empty. Each reward is written as its own length-delimited
		/// occurrence of tag 2, and the list stays empty rather than null when none arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_takeMonthCardRewardResponse() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Common_RewardInfo> rewards
		{
			get { return _rewards; }
		}
	}
  
	/// <summary>
	/// Request with one optional int under tag 1; a charge_id of 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Charge_queryChargeResultRequest")]
	public class Charge_queryChargeResultRequest : global::ProtoBuf.IExtensible
	{
		
		private int _charge_id = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		public Charge_queryChargeResultRequest() {}
        #region IExtensible 成员
    　　　　global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    　　　　{
        	return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
　　　　　}
        #endregion
		/// <summary>
		/// The varint key is (1 &lt;&lt; 3) | 0 = 8, so charge_id 150 encodes as 0x08 0x96 0x01,
		/// with 150 taking two varint bytes because it exceeds 127.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"charge_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int charge_id
		{
			get { return _charge_id; }
			set { _charge_id = value; }
		}
	}

}
