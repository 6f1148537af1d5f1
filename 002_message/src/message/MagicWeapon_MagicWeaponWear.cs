/*
 * Declares the request and reply for wearing a magic weapon, which protobuf-net serializes by
 * field number. Each carries the weapon id as an optional varint.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeapon_MagicWeaponWearRequest")]
	public class MagicWeapon_MagicWeaponWearRequest : global::ProtoBuf.IExtensible
	{
		private int _magicWeapon_id;
		/// <summary>
		/// The weapon id is field 1 here but field 2 in the reply, so the same id travels under
		/// different tags in the two messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"magicWeapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int magicWeapon_id
		{
			get { return _magicWeapon_id; }
			set { _magicWeapon_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MagicWeapon_MagicWeaponWearResponse")]
	public class MagicWeapon_MagicWeaponWearResponse : global::ProtoBuf.IExtensible
	{
		private int _ret;
		/// <summary>
		/// Unlike the other replies in these files, ret is optional with a default of 0. A result
		/// of 0 is left off the wire, and the reader sees 0 only because that is the field's
		/// initial value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private int _magicWeapon_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"magicWeapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int magicWeapon_id
		{
			get { return _magicWeapon_id; }
			set { _magicWeapon_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
