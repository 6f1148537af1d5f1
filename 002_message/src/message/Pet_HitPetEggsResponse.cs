/*
 * Reply message with a required result code, a repeated list of Common_RewardInfo entries and six
 * optional integers numbered 3 to 8. Only ret is always written. The integers are skipped when
 * they are 0, and the list adds one field 2 entry per element. A reply with no rewards and all
 * integers at 0 therefore encodes as the ret field alone.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace message
{
	[Serializable, ProtoContract(Name=@"Pet_HitPetEggsResponse")]
	public class Pet_HitPetEggsResponse : IExtensible
	{
		private int _ret;
		/// <summary>
		/// Get-only and initialized here, so callers add to rewards rather than replace it. It
		/// reads back empty, not null, when no field 2 entries arrive.
		/// </summary>
		private readonly List<message.Common_RewardInfo> _rewards = new List<message.Common_RewardInfo>();
		private int _cd_time;
		private int _nest_id;
		private int _mood;
		private int _exp;
		private int _time;
		private int _level;
        private IExtension extensionObject;

		public Pet_HitPetEggsResponse () {}
		
		/// <summary>
		/// Required, so a ret of 0 is still sent, unlike the optional integers that follow.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		[ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<message.Common_RewardInfo> rewards
		{
			get { return _rewards; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"cd_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int cd_time
		{
			get { return _cd_time; }
			set { _cd_time = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"nest_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int nest_id
		{
			get { return _nest_id; }
			set { _nest_id = value; }
		}
		[ProtoMember(5, IsRequired = false, Name=@"mood", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int mood
		{
			get { return _mood; }
			set { _mood = value; }
		}
		[ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		[ProtoMember(7, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		[ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
        /// <summary>
        /// Unknown field numbers met while reading are kept in extensionObject, created here on
        /// demand, and are written back out when this object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
