/*
 * Request message with a single optional room_id as field 1, plus storage for unknown fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_UpgradePetHouseRequest")]
	public class Pet_UpgradePetHouseRequest : IExtensible
	{
		private int _room_id;
        private IExtension extensionObject;

		public Pet_UpgradePetHouseRequest () {}
		
		/// <summary>
		/// With the default at 0, a room_id of 0 produces an empty message body, which decodes back
		/// to room_id 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
