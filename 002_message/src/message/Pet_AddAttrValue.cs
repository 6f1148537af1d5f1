/*
 * Pairs an attribute type with an added amount in a small nested message, which Pet_OnePet holds
 * in its attrs and add_attrs lists.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_AddAttrValue")]
	public class Pet_AddAttrValue : IExtensible
	{
		private int _attr_type;
		private int _attr_add_value;
        private IExtension extensionObject;

		public Pet_AddAttrValue () {}
		
		/// <summary>
		/// Marked required, so attr_type is written even when it is 0, unlike attr_add_value, which
		/// is skipped at 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"attr_type", DataFormat = DataFormat.TwosComplement)]
		public int attr_type
		{
			get { return _attr_type; }
			set { _attr_type = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"attr_add_value", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int attr_add_value
		{
			get { return _attr_add_value; }
			set { _attr_add_value = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
