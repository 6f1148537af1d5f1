/*
 * Reply message with a required ret, a repeated list of Pet_Resource items under field 2, and four
 * optional integers numbered 3 to 6. It uses the same element type as Pet_PetAdvancedRequest,
 * though here the list is named source rather than resource.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_PetAdvancedResponse")]
	public class Pet_PetAdvancedResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Initialized and read-only, so decoding appends to this list. Merging a second payload
		/// into the same object adds its items after the existing ones.
		/// </summary>
		private readonly List<message.Pet_Resource> _source = new List<message.Pet_Resource>();
		private int _adv_level;
		private int _silver;
		private int _pet_id;
		private int _template_id;
        private IExtension extensionObject;

		public Pet_PetAdvancedResponse () {}
		
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, Name=@"source", DataFormat = DataFormat.Default)]
		public List<message.Pet_Resource> source
		{
			get { return _source; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"adv_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int adv_level
		{
			get { return _adv_level; }
			set { _adv_level = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int silver
		{
			get { return _silver; }
			set { _silver = value; }
		}
		/// <summary>
		/// pet_id and template_id take numbers 5 and 6. The wire format depends only on these
		/// numbers, not on where the properties sit in the class.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
		[ProtoMember(6, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int template_id
		{
			get { return _template_id; }
			set { _template_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
