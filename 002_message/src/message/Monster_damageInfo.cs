/*
 * Defines one protobuf-net damage record: a nested Monster_userName as field 1, plus int damage
 * and time as fields 2 and 3. Instances appear in the damage lists of the refresh-monster and
 * start-battle responses.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_damageInfo")]
    public class Monster_damageInfo : IExtensible
    {
        /// <summary>
        /// name stays null unless the payload carries field 1, and a null name is omitted when
        /// writing.
        /// </summary>
        private Monster_userName _name = null;
        [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Monster_userName name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _damage = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private int _time = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
