/*
 * Describes one pet as a nested message with twelve fields: eight optional integers, two repeated
 * lists of Pet_AddAttrValue and two optional Pet_SkillInfo sub-messages.
 * Pet_GetPetHouseInfoResponse carries a list of these. Integers equal to 0 and sub-messages left
 * null are not written, so a freshly built pet encodes only the list elements it holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_OnePet")]
	public class Pet_OnePet : IExtensible
	{
		private int _pet_id;
		private int _template_id;
		private int _level;
		private int _adv_level;
		private int _exp;
		private int _mood;
		/// <summary>
		/// attrs and add_attrs share an element type and are told apart on the wire only by field
		/// numbers 7 and 8, so entries must go into the right list before serializing.
		/// </summary>
		private readonly List<message.Pet_AddAttrValue> _attrs = new List<message.Pet_AddAttrValue>();
		private readonly List<message.Pet_AddAttrValue> _add_attrs = new List<message.Pet_AddAttrValue>();
		private int _act_wash_times;
		/// <summary>
		/// skills and change_skills start null. Their null DefaultValue means a null value is
		/// skipped, and an absent field leaves the property null after reading.
		/// </summary>
		private message.Pet_SkillInfo _skills = null;
		private message.Pet_SkillInfo _change_skills = null;
		private int _limit_num;
        private IExtension extensionObject;

		public Pet_OnePet () {}
		
		[ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int pet_id
		{
			get { return _pet_id; }
			set { _pet_id = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"template_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int template_id
		{
			get { return _template_id; }
			set { _template_id = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"adv_level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int adv_level
		{
			get { return _adv_level; }
			set { _adv_level = value; }
		}
		[ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		[ProtoMember(6, IsRequired = false, Name=@"mood", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int mood
		{
			get { return _mood; }
			set { _mood = value; }
		}
		[ProtoMember(7, Name=@"attrs", DataFormat = DataFormat.Default)]
		public List<message.Pet_AddAttrValue> attrs
		{
			get { return _attrs; }
		}

		[ProtoMember(8, Name=@"add_attrs", DataFormat = DataFormat.Default)]
		public List<message.Pet_AddAttrValue> add_attrs
		{
			get { return _add_attrs; }
		}
		[ProtoMember(9, IsRequired = false, Name=@"act_wash_times", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int act_wash_times
		{
			get { return _act_wash_times; }
			set { _act_wash_times = value; }
		}
		/// <summary>
		/// Each non-null Pet_SkillInfo is written as a length-delimited embedded message. One whose
		/// two ids are both 0 still appears, encoded with an empty body.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name=@"skills", DataFormat = DataFormat.Default), DefaultValue(default(message.Pet_SkillInfo))]
		public message.Pet_SkillInfo skills
		{
			get { return _skills; }
			set { _skills = value; }
		}
		[ProtoMember(11, IsRequired = false, Name=@"change_skills", DataFormat = DataFormat.Default), DefaultValue(default(message.Pet_SkillInfo))]
		public message.Pet_SkillInfo change_skills
		{
			get { return _change_skills; }
			set { _change_skills = value; }
		}
		/// <summary>
		/// Field 12 is the highest number used. A new field needs an unused number so older peers
		/// keep it as unknown data instead of misreading it.
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name=@"limit_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int limit_num
		{
			get { return _limit_num; }
			set { _limit_num = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
