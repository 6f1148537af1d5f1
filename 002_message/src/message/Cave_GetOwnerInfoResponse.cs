/*
 * Returns an owner lookup: a required status code, an optional owner sid and an info member of
 * type Common_PvpUserInfo, which is encoded by its own contract as a nested field.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_GetOwnerInfoResponse")]
	public class Cave_GetOwnerInfoResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private int _owner_sid;
		private Common_PvpUserInfo _info;
		private global::ProtoBuf.IExtension extensionObject;

		public Cave_GetOwnerInfoResponse()
		{
		}
		
		/// <summary>
		/// ret is always written, even as zero, because IsRequired is true. The other members are
		/// dropped while they hold their defaults.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="owner_sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int owner_sid
		{
			get { return _owner_sid; }
			set { _owner_sid = value; }
		}
		/// <summary>
		/// A null info is left out of the output and stays null after reading, so callers should
		/// check it before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Common_PvpUserInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
			
		/// <summary>
		/// Fields with unrecognised tags are kept here so that re-encoding preserves them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
