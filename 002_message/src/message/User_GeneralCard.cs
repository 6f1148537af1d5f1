/*
 * Holds one card's data as a protobuf message: seven single integer fields and two repeated
 * fields, a list of User_GeneralEquips sub-messages and a list of integers. Field numbers run from
 * 1 to 9 in declaration order, with the equip list at 6 between the scalar fields. Every scalar at
 * 0 and every empty list is left out when writing. Reading fills the scalars through their setters
 * and appends to the two lists, which are created with the object and never replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_GeneralCard")]
    public class User_GeneralCard : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _exp = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _adv_level = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"adv_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int adv_level
        {
            get { return _adv_level; }
            set { _adv_level = value; }
        }
        /// <summary>
        /// Each equip is written as its own field-6 entry; User_GeneralEquips declares no fields,
        /// so an entry's body is empty unless it holds unknown fields kept in its extensionObject.
        /// </summary>
        private readonly List<User_GeneralEquips> _carry_equips = new List<User_GeneralEquips>();
        [ProtoMember(6, Name=@"carry_equips", DataFormat = DataFormat.Default)]
        public List<User_GeneralEquips> carry_equips
        {
            get { return _carry_equips; }
        }
        private int _awake_adv_level = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"awake_adv_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int awake_adv_level
        {
            get { return _awake_adv_level; }
            set { _awake_adv_level = value; }
        }
        private int _awake_level = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"awake_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int awake_level
        {
            get { return _awake_level; }
            set { _awake_level = value; }
        }
        /// <summary>
        /// Repeated varint integers, not packed: each value gets its own field-9 tag, so a list [3,
        /// 5] writes two tagged entries, and deserializing appends to whatever the list already
        /// holds.
        /// </summary>
        private readonly List<int> _awake_used_pos = new List<int>();
        [ProtoMember(9, Name=@"awake_used_pos", DataFormat = DataFormat.TwosComplement)]
        public List<int> awake_used_pos
        {
            get { return _awake_used_pos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
