/*
 * Small nested message with three optional integers, type, id and num. It is the element type of
 * the resource lists in the advanced request and response.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_Resource")]
	public class Pet_Resource : IExtensible
	{
		private int _type;
		private int _id;
		private int _num;
        private IExtension extensionObject;

		public Pet_Resource () {}
		
		/// <summary>
		/// All three fields default to 0 and are skipped at 0. An element with every field at 0 is
		/// written as an empty embedded message but still counts as one list entry.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
