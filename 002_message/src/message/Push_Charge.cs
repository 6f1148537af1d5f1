/*
 * Defines one protobuf-net message with a required ret code and six optional integer fields about
 * a charge, the gold left and VIP state. Every value is encoded as a plain varint. ret is always
 * written, while each optional field is left off the wire when it equals zero, so a receiver
 * cannot tell a sent zero from an absent field. Fields this contract does not declare are kept in
 * the extension object, so they survive a read followed by a rewrite.
 */
using System;
using ProtoBuf;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Push_Charge")]
	public class Push_Charge : global::ProtoBuf.IExtensible
	{
		public Push_Charge() {}
		
		private int _ret;
		/// <summary>
		/// Required, so it is written even when zero. Tag 1 is what identifies this field on the
		/// wire, so renumbering it breaks compatibility with peers that use the old number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private int _charge_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="charge_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int charge_id
		{
			get { return _charge_id; }
			set { _charge_id = value; }
		}
		private int _charge_count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="charge_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int charge_count
		{
			get { return _charge_count; }
			set { _charge_count = value; }
		}
		private int _left_gold;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_gold
		{
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		private int _vip_exp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
		private int _vip_lev;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="vip_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_lev
		{
			get { return _vip_lev; }
			set { _vip_lev = value; }
		}
		private int _is_first;
		/// <summary>
		/// is_first is an int rather than a bool on the wire; its default is zero, so a zero is
		/// omitted and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="is_first", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int is_first
		{
			get { return _is_first; }
			set { _is_first = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
