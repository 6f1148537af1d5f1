/*
 * Reply message with four optional varint integers numbered 1 to 4: a result code, the room's
 * level and id, and a gold amount.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_UpgradePetHouseResponse")]
	public class Pet_UpgradePetHouseResponse : IExtensible
	{
		private int _ret;
		private int _room_level;
		private int _room_id;
		private int _gold;
        private IExtension extensionObject;

		public Pet_UpgradePetHouseResponse () {}
		
		/// <summary>
		/// Unlike the required ret in some replies here, this ret is optional. A ret of 0 is not
		/// sent, and a missing field decodes as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"room_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_level
		{
			get { return _room_level; }
			set { _room_level = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		/// <summary>
		/// gold is a signed 32-bit value. A negative amount is accepted but costs ten bytes on the
		/// wire.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
