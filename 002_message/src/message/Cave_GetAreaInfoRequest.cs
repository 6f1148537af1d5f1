/*
 * Asks for the caves of one area on behalf of a user, as a protobuf-net message with two optional
 * varint fields.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_GetAreaInfoRequest")]
	public class Cave_GetAreaInfoRequest : global::ProtoBuf.IExtensible
	{
		
		private long _user_id;
		private int _area_id;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_GetAreaInfoRequest()
		{
		}
		
		/// <summary>
		/// user_id is a 64-bit varint under tag 1. Like area_id, a zero is skipped on write and
		/// reads back as zero, so zero cannot be told apart from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int area_id
		{
			get { return _area_id; }
			set { _area_id = value; }
		}
		/// <summary>
		/// Unknown tags read from the wire are kept here, so a re-encoded copy still carries them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
