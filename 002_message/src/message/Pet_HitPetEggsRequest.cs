/*
 * Request message carrying a single required nest_id as field 1.
 */
using System;
using ProtoBuf;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_HitPetEggsRequest")]
	public class Pet_HitPetEggsRequest : IExtensible
	{
		private int _nest_id;
        private IExtension extensionObject;

		public Pet_HitPetEggsRequest () {}
		
		/// <summary>
		/// Because it is required, nest_id is written even when it is 0, so the encoded message
		/// always holds at least this field.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"nest_id", DataFormat = DataFormat.TwosComplement)]
		public int nest_id
		{
			get { return _nest_id; }
			set { _nest_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
