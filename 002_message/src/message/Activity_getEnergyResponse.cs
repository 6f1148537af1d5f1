/*
 * Defines a protobuf-net message of five optional int fields at tags 1 to 5, all varint-encoded
 * and dropped from the wire when zero. Because zero is omitted, a receiver cannot tell a field
 * sent as 0 from one the sender never set. Tags unknown here are kept in the extension object and
 * written back on re-serialization.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Activity_getEnergyResponse")]
    public class Activity_getEnergyResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// A signed int: a negative value is legal here and costs ten bytes on the wire, instead of
        /// one or two for a small positive one.
        /// </summary>
        private int _add_energy = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"add_energy", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int add_energy
        {
            get { return _add_energy; }
            set { _add_energy = value; }
        }
        private int _energy = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"energy", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int energy
        {
            get { return _energy; }
            set { _energy = value; }
        }
        /// <summary>
        /// Both time fields are plain 32-bit ints. This class fixes no unit or epoch and performs
        /// no conversion.
        /// </summary>
        private int _last_get_energy_time = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"last_get_energy_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int last_get_energy_time
        {
            get { return _last_get_energy_time; }
            set { _last_get_energy_time = value; }
        }
        private int _last_eat_time = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"last_eat_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int last_eat_time
        {
            get { return _last_eat_time; }
            set { _last_eat_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
