/*
 * Reply message with a result code and two repeated lists of nested messages, rooms and pets. Each
 * element is encoded as its own field 2 or field 3 entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_GetPetHouseInfoResponse")]
	public class Pet_GetPetHouseInfoResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Read-only and created up front, so rooms is never null. With no setter, protobuf-net
		/// adds decoded items to this same list, and an empty list writes nothing.
		/// </summary>
		private readonly List<message.Pet_RoomInfo> _rooms = new List<message.Pet_RoomInfo>();
		private readonly List<message.Pet_OnePet> _pets = new List<message.Pet_OnePet>();
        private IExtension extensionObject;

		public Pet_GetPetHouseInfoResponse () {}
		
		[ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, Name=@"rooms", DataFormat = DataFormat.Default)]
		public List<message.Pet_RoomInfo> rooms
		{
			get { return _rooms; }
		}
		[ProtoMember(3, Name=@"pets", DataFormat = DataFormat.Default)]
		public List<message.Pet_OnePet> pets
		{
			get { return _pets; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
