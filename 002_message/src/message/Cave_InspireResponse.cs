/*
 * Returns the outcome of an inspire: a required status code, a nested Cave_SelfInfo and a gold
 * amount.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_InspireResponse")]
	public class Cave_InspireResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private Cave_SelfInfo _cave;
		private int _gold;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_InspireResponse()
		{
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// cave is a Cave_SelfInfo, not the bare Cave_Info used by the rob responses, so readers
		/// get the position and buff values around the cave. It stays null when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_SelfInfo cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// A gold of 0 is not written, so a reader cannot tell zero from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// Unknown tags are kept here for re-encoding.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
