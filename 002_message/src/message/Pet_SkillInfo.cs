/*
 * Nested message holding two skill ids, passive and manual, as optional varint fields 1 and 2.
 * Pet_OnePet uses it for both skills and change_skills.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_SkillInfo")]
	public class Pet_SkillInfo : IExtensible
	{
		private int _passive_skill_id;
		private int _manual_skill_id;
        private IExtension extensionObject;

		public Pet_SkillInfo () {}
		
		/// <summary>
		/// A skill id of 0 is not written, so an id of 0 and an unset id read back the same.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"passive_skill_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int passive_skill_id
		{
			get { return _passive_skill_id; }
			set { _passive_skill_id = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"manual_skill_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int manual_skill_id
		{
			get { return _manual_skill_id; }
			set { _manual_skill_id = value; }
		}
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
