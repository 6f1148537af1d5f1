/*
 * Reply message with seven fields numbered 1 to 7: six plain varint integers and one nested
 * PetDuplicate_Info message. Each is optional with a zero or null default, so only values that
 * differ from the default take bytes on the wire. A reader cannot tell a field that was never sent
 * from one set to 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"PetDuplicate_SweapResponse")]
	public class PetDuplicate_SweapResponse : IExtensible
	{
		private int _ret;
		private int _duplicate_id;
		private int _sweap_count;
		/// <summary>
		/// Starts null. A null info is not written, and when field 4 is absent on read it stays
		/// null, so callers must check it before use.
		/// </summary>
		private message.PetDuplicate_Info _info = null;
		private int _pet_exp;
		private int _pet_level;
		private int _pet_update_exp_time;
        private IExtension extensionObject;

		public PetDuplicate_SweapResponse () {}
		
		/// <summary>
		/// Field numbers, not the Name strings, identify values on the wire, so renumbering any of
		/// these breaks decoding by peers that use the old numbers.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"duplicate_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int duplicate_id
		{
			get { return _duplicate_id; }
			set { _duplicate_id = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"sweap_count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int sweap_count
		{
			get { return _sweap_count; }
			set { _sweap_count = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default), DefaultValue(null)]
		public message.PetDuplicate_Info info
		{
			get { return _info; }
			set { _info = value; }
		}
		[ProtoMember(5, IsRequired = false, Name=@"pet_exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_exp
		{
			get { return _pet_exp; }
			set { _pet_exp = value; }
		}
		[ProtoMember(6, IsRequired = false, Name=@"pet_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_level
		{
			get { return _pet_level; }
			set { _pet_level = value; }
		}
		[ProtoMember(7, IsRequired = false, Name=@"pet_update_exp_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_update_exp_time
		{
			get { return _pet_update_exp_time; }
			set { _pet_update_exp_time = value; }
		}
        /// <summary>
        /// protobuf-net calls this with createIfMissing true when it meets field numbers the class
        /// does not declare, so those fields survive a read and are written again on the next
        /// serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
