/*
 * Models a protobuf-net message with an int ret at tag 1 and any number of ActivityDungeon_Info
 * entries at tag 2. Each entry is written as its own length-delimited submessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_GetInfoResponse")]
    public class ActivityDungeon_GetInfoResponse : IExtensible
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
        /// The reference is read-only, so change the contents with Clear and Add. An empty list
        /// writes nothing, so a reader cannot tell absent from empty.
        /// </summary>
        private readonly List<ActivityDungeon_Info> _dungeon_infos = new List<ActivityDungeon_Info>();
        [ProtoMember(2, Name=@"dungeon_infos", DataFormat = DataFormat.Default)]
        public List<ActivityDungeon_Info> dungeon_infos
        {
            get { return _dungeon_infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
