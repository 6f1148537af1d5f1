/*
 * Request message carrying a pet_id and a room_id as optional varint fields 1 and 2, plus storage
 * for unrecognized fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_ChangeRoomRequest")]
	public class Pet_ChangeRoomRequest : IExtensible
	{
		private int _pet_id;
		private int _room_id;
        private IExtension extensionObject;

		public Pet_ChangeRoomRequest () {}
		
		[ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
		/// <summary>
		/// TwosComplement writes a plain varint. A negative room_id such as -1 takes ten bytes,
		/// while values from 1 to 127 fit in one byte after the tag.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
