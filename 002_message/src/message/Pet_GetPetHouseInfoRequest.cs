/*
 * Request message holding one 64-bit user_id as field 1, with extension storage for fields this
 * class does not declare.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_GetPetHouseInfoRequest")]
	public class Pet_GetPetHouseInfoRequest : IExtensible
	{
		private long _user_id;
        private IExtension extensionObject;

		public Pet_GetPetHouseInfoRequest () {}
		
		/// <summary>
		/// A long uses the same varint scheme as int, so ids beyond the int range still fit. A
		/// user_id of 0 is omitted.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
