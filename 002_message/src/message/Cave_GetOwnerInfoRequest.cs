/*
 * Asks for the details of one owner, named by an int sid and a long id, as a protobuf-net message.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_GetOwnerInfoRequest")]
	public class Cave_GetOwnerInfoRequest : global::ProtoBuf.IExtensible
	{
		
		private int _owner_sid;
		private long _owner_id;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_GetOwnerInfoRequest()
		{
		}
		
		/// <summary>
		/// Both fields are optional varints. A zero is not sent and the receiver reads zero, so sid
		/// 0 or id 0 is the same as not set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="owner_sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_sid
		{
			get { return _owner_sid; }
			set { _owner_sid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="owner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long owner_id
		{
			get { return _owner_id; }
			set { _owner_id = value; }
		}
		/// <summary>
		/// Fields with unknown tags are stored here and written back out on re-encoding.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
