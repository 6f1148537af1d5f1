/*
 * Request message holding a single pet_id as protobuf field 1, with extension storage that keeps
 * any unknown fields read from the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_ChangeFormationRequest")]
	public class Pet_ChangeFormationRequest : IExtensible
	{
		private int _pet_id;
        private IExtension extensionObject;

		public Pet_ChangeFormationRequest () {}
		
		/// <summary>
		/// Optional with default 0, so a pet_id of 0 is sent as an empty message.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
