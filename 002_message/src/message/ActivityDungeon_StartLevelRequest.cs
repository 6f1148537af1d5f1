/*
 * Defines a protobuf-net message with two optional int fields, dungeon_id at tag 1 and
 * comsume_item_id at tag 2. Both are varint-encoded and omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"ActivityDungeon_StartLevelRequest")]
    public class ActivityDungeon_StartLevelRequest : IExtensible
    {
        private int _dungeon_id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int dungeon_id
        {
            get { return _dungeon_id; }
            set { _dungeon_id = value; }
        }
        /// <summary>
        /// The Name in the attribute matches the property as written. Binary encoding uses only tag
        /// 2, so renaming the property alone leaves the wire format unchanged.
        /// </summary>
        private int _comsume_item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"comsume_item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int comsume_item_id
        {
            get { return _comsume_item_id; }
            set { _comsume_item_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
