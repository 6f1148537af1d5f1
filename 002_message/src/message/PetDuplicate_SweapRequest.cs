/*
 * Request message carrying one integer, duplicate_id, that protobuf-net encodes as field 1. The
 * class holds only that value plus storage for unrecognized fields.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"PetDuplicate_SweapRequest")]
	public class PetDuplicate_SweapRequest : IExtensible
	{
		private int _duplicate_id;
        private IExtension extensionObject;

		public PetDuplicate_SweapRequest () {}
		
		/// <summary>
		/// The field is optional with a default of zero, so a duplicate_id of 0 is left off the
		/// wire and reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"duplicate_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int duplicate_id
		{
			get { return _duplicate_id; }
			set { _duplicate_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
