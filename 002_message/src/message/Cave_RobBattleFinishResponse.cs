/*
 * Returns the outcome of a rob battle: a required status code, the affected cave as a Cave_Info
 * and a silver amount.
 */
using System;
using ProtoBuf;
namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Cave_RobBattleFinishResponse")]
	public class Cave_RobBattleFinishResponse : global::ProtoBuf.IExtensible
	{
		
		private int _ret;
		private Cave_Info _cave;
		private int _silver;
		private global::ProtoBuf.IExtension extensionObject;
		
		public Cave_RobBattleFinishResponse()
		{
		}
		
		/// <summary>
		/// ret is written even when zero, so the reader always finds it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// This cave is a bare Cave_Info, unlike the Cave_SelfInfo in the inspire response. It
		/// stays null when not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cave", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Cave_Info cave
		{
			get { return _cave; }
			set { _cave = value; }
		}
		/// <summary>
		/// A silver of 0 is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int silver
		{
			get { return _silver; }
			set { _silver = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
