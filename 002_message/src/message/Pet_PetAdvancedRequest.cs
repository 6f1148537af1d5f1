/*
 * Request message pairing a required pet_id with a repeated list of Pet_Resource entries, each
 * sent as its own field 2 entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_PetAdvancedRequest")]
	public class Pet_PetAdvancedRequest : IExtensible
	{
		private int _pet_id;
		/// <summary>
		/// Get-only and never null. Callers fill it with Add, and an empty list adds nothing to the
		/// encoded bytes.
		/// </summary>
		private readonly List<message.Pet_Resource> _resource = new List<message.Pet_Resource>();
        private IExtension extensionObject;

		public Pet_PetAdvancedRequest () {}
		
		[ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
		[ProtoMember(2, Name=@"resource", DataFormat = DataFormat.Default)]
		public List<message.Pet_Resource> resource
		{
			get { return _resource; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
