/*
 * Nested message describing one room with five optional integers numbered 1 to 5, carried as
 * repeated elements in Pet_GetPetHouseInfoResponse. Every field defaults to 0 and is omitted at 0,
 * so readers get 0 for anything not sent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_RoomInfo")]
	public class Pet_RoomInfo : IExtensible
	{
		private int _room_id;
		private int _room_level;
		private int _pet_id;
		/// <summary>
		/// exp_time and egg_time are signed 32-bit values written as varints. A value such as
		/// 1,000,000 takes three bytes after the tag, and a negative value takes ten.
		/// </summary>
		private int _exp_time;
		private int _egg_time;
        private IExtension extensionObject;

		public Pet_RoomInfo () {}
		
		[ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"room_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_level
		{
			get { return _room_level; }
			set { _room_level = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"exp_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int exp_time
		{
			get { return _exp_time; }
			set { _exp_time = value; }
		}
		[ProtoMember(5, IsRequired = false, Name=@"egg_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int egg_time
		{
			get { return _egg_time; }
			set { _egg_time = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
