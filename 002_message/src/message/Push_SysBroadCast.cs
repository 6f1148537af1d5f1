/*
 * Defines a protobuf-net broadcast message: a required serverTime and bc_type, followed by three
 * string and three int parameter slots. The class attaches no meaning to the slots and checks none
 * of them. An unset string slot stays empty and an unset int slot stays zero, and nothing is
 * written for either.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Push_SysBroadCast")]
	public class Push_SysBroadCast : global::ProtoBuf.IExtensible
	{
		public Push_SysBroadCast() {}
		
		private uint _serverTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint serverTime
		{
			get { return _serverTime; }
			set { _serverTime = value; }
		}
		private int _bc_type;
		/// <summary>
		/// Required, so it is written even when zero and every broadcast carries an explicit type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="bc_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bc_type
		{
			get { return _bc_type; }
			set { _bc_type = value; }
		}
		/// <summary>
		/// Parameters alternate string and int in tag order from 3 to 8, and only the tag numbers
		/// keep them paired. Any new slot must take a tag not used here, 9 or above.
		/// </summary>
		private string _str_param1 = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="str_param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string str_param1
		{
			get { return _str_param1; }
			set { _str_param1 = value; }
		}
		private int _int_param1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="int_param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int int_param1
		{
			get { return _int_param1; }
			set { _int_param1 = value; }
		}
		private string _str_param2 = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="str_param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string str_param2
		{
			get { return _str_param2; }
			set { _str_param2 = value; }
		}
		private int _int_param2;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="int_param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int int_param2
		{
			get { return _int_param2; }
			set { _int_param2 = value; }
		}
		private string _str_param3 = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="str_param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string str_param3
		{
			get { return _str_param3; }
			set { _str_param3 = value; }
		}
		private int _int_param3;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="int_param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int int_param3
		{
			get { return _int_param3; }
			set { _int_param3 = value; }
		}
		/// <summary>
		/// Holds fields this contract does not declare, so extra parameters from a newer sender are
		/// kept and emitted again when the object is reserialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
