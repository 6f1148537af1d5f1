/*
 * Describes one magic weapon record for protobuf-net serialization by field number: a required id
 * and optional template, level and belong_to values.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	[Serializable, ProtoContract(Name = @"MagicWeapon_OneMagicWeapon")]
	public class MagicWeapon_OneMagicWeapon : IExtensible
	{
		private int _magicWeapon_id;
		/// <summary>
		/// Required, so the id is always written, even when 0. The three optional ints after it are
		/// skipped when they are 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"magicWeapon_id", DataFormat = DataFormat.TwosComplement)]
		public int magicWeapon_id
		{
			get { return _magicWeapon_id; }
			set { _magicWeapon_id = value; }
		}
		private int _template_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int template_id
		{
			get { return _template_id; }
			set { _template_id = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _belong_to;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"belong_to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int belong_to
		{
			get { return _belong_to; }
			set { _belong_to = value; }
		}
        /// <summary>
        /// Holds fields not declared here, so they survive a read and a rewrite. GetExtensionObject
        /// creates it on first request.
        /// </summary>
        private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
