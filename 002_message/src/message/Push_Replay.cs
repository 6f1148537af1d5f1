/*
 * Defines a protobuf-net replay push in which only serverTime and channel are required; every
 * other field is optional, including the sender, the enemy and replayId. Optional longs and ints
 * are omitted when zero and optional strings when empty, and each field starts at the value a
 * reader keeps when that field is absent. It shares sender fields with Push_Chat, but fromId and
 * fromName are optional here. The tag numbers also differ: senderVip is 6 there and 10 here, and
 * fromGuildName is 10 there and 12 here, so bytes of one do not decode correctly as the other.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Push_Replay")]
	public class Push_Replay : global::ProtoBuf.IExtensible
	{
		public Push_Replay() {}
		
		private uint _serverTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint serverTime
		{
			get { return _serverTime; }
			set { _serverTime = value; }
		}
		private uint _channel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private long _fromId;
		/// <summary>
		/// Optional here, unlike in Push_Chat; a zero id is not sent and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="fromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long fromId
		{
			get { return _fromId; }
			set { _fromId = value; }
		}
		/// <summary>
		/// Initialized to empty, so an absent name and an explicitly empty one look the same after
		/// reading.
		/// </summary>
		private string _fromName = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="fromName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string fromName
		{
			get { return _fromName; }
			set { _fromName = value; }
		}
		private long _enemyId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="enemyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long enemyId
		{
			get { return _enemyId; }
			set { _enemyId = value; }
		}
		private string _enemyName = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="enemyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string enemyName
		{
			get { return _enemyName; }
			set { _enemyName = value; }
		}
		/// <summary>
		/// A 64-bit id sent as a varint; zero is the default and is never written.
		/// </summary>
		private long _replayId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="replayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long replayId
		{
			get { return _replayId; }
			set { _replayId = value; }
		}
		private int _mainGeneralTemId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="mainGeneralTemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mainGeneralTemId
		{
			get { return _mainGeneralTemId; }
			set { _mainGeneralTemId = value; }
		}
		private int _replayFrom;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="replayFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int replayFrom
		{
			get { return _replayFrom; }
			set { _replayFrom = value; }
		}
		private int _senderVip;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="senderVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int senderVip
		{
			get { return _senderVip; }
			set { _senderVip = value; }
		}
		/// <summary>
		/// Tag 11 sits between senderVip and fromGuildName; each tag only has to stay unique and
		/// fixed, not follow the order or meaning of neighbouring fields.
		/// </summary>
		private int _enemyMainGeneralTemId;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="enemyMainGeneralTemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enemyMainGeneralTemId
		{
			get { return _enemyMainGeneralTemId; }
			set { _enemyMainGeneralTemId = value; }
		}
		private string _fromGuildName = string.Empty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="fromGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string fromGuildName
		{
			get { return _fromGuildName; }
			set { _fromGuildName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
