/*
 * Declares the request and reply for strengthening a magic weapon, which protobuf-net serializes
 * by field number. The request names the target weapon and lists source ids. The reply returns a
 * required result, the weapon id, its current level, a silver amount and a list of item records.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace message
{
	[Serializable, ProtoContract(Name = @"MagicWeapon_StrengthenMagicWeaponRequest")]
	public class MagicWeapon_StrengthenMagicWeaponRequest : IExtensible
	{
		private int _magicWeapon_id;
		[ProtoMember(1, IsRequired = true, Name = @"magicWeapon_id", DataFormat = DataFormat.TwosComplement)]
		public int magicWeapon_id
		{
			get { return _magicWeapon_id; }
			set { _magicWeapon_id = value; }
		}
		private readonly List<int> _source_id = new List<int>();
		/// <summary>
		/// A repeated int without packing: each id is written as its own tag 0x10, which is (2
		/// &lt;&lt; 3) | 0, followed by a varint. Ids go out in list order with duplicates kept.
		/// The list has no setter, so callers add to it.
		/// </summary>
		[ProtoMember(2, Name = @"source_id", DataFormat = DataFormat.TwosComplement)]
		public List<int> source_id
		{
			get { return _source_id; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, ProtoContract(Name = @"MagicWeapon_StrengthenMagicWeaponResponse")]
	public class MagicWeapon_StrengthenMagicWeaponResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Required, so the result is always written, even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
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
        private int _current_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "current_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int current_level
        {
            get { return _current_level; }
            set { _current_level = value; }
        }
        private int _silver;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int silver
		{
			get { return _silver; }
			set { _silver = value; }
		}
		private readonly List<Item_OneItem> _items = new List<Item_OneItem>();
		/// <summary>
		/// Repeated nested messages, each written under tag 0x2A, which is (5 &lt;&lt; 3) | 2,
		/// followed by its length. Entries read from the wire are added to this list, which starts
		/// empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Item_OneItem> items
		{
			get { return _items; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
