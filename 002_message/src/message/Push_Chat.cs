/*
 * Defines a protobuf-net chat push with five required fields (time, channel, sender id, sender
 * name, content) and five optional ones about the sender. Required fields are always serialized.
 * Optional ints are left off the wire when zero, and fromGuildName is left off when empty, so a
 * reader that gets no value keeps these initial values. Unrecognized fields are held in the
 * extension object and written back out when the message is serialized again.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Push_Chat")]
	public class Push_Chat : global::ProtoBuf.IExtensible
	{
		public Push_Chat() {}
		
		/// <summary>
		/// serverTime and channel are uint with TwosComplement, so each is encoded as a plain
		/// unsigned varint.
		/// </summary>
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
		/// <summary>
		/// fromId is a 64-bit varint; a negative value takes ten bytes on the wire.
		/// </summary>
		private long _fromId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="fromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long fromId
		{
			get { return _fromId; }
			set { _fromId = value; }
		}
		/// <summary>
		/// Unlike fromGuildName, the required string fields start as null rather than empty, so a
		/// newly built message has no name or content until they are set.
		/// </summary>
		private string _fromName;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="fromName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string fromName
		{
			get { return _fromName; }
			set { _fromName = value; }
		}
		private string _content;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private int _senderVip;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="senderVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int senderVip
		{
			get { return _senderVip; }
			set { _senderVip = value; }
		}
		private int _mainGeneralTemId;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="mainGeneralTemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mainGeneralTemId
		{
			get { return _mainGeneralTemId; }
			set { _mainGeneralTemId = value; }
		}
		private int _clientId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="clientId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int clientId
		{
			get { return _clientId; }
			set { _clientId = value; }
		}
		private int _guildPos;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="guildPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int guildPos
		{
			get { return _guildPos; }
			set { _guildPos = value; }
		}
		/// <summary>
		/// Starts empty to match its DefaultValue of ""; an empty guild name is therefore never
		/// written, and a missing one reads back as empty rather than null.
		/// </summary>
		private string _fromGuildName = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="fromGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string fromGuildName
		{
			get { return _fromGuildName; }
			set { _fromGuildName = value; }
		}
		/// <summary>
		/// GetExtensionObject creates this on demand when createIfMissing is true; otherwise it can
		/// stay null, meaning no unknown fields were read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
