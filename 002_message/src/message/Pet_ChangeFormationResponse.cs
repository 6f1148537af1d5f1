/*
 * Reply message pairing a result code, ret, with a pet_id, both optional varint integers numbered
 * 1 and 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_ChangeFormationResponse")]
	public class Pet_ChangeFormationResponse : IExtensible
	{
		private int _ret;
		private int _pet_id;
        private IExtension extensionObject;

		public Pet_ChangeFormationResponse () {}
		
		/// <summary>
		/// A ret of 0 is omitted on the wire, so a reply with ret 0 and pet_id 0 serializes to zero
		/// bytes yet still decodes to a valid object with both fields 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
